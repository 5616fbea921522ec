using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHotspotGuide
    {
        /// <summary>
        /// These are the only field names the blanking switches handle. A requested column not
        /// listed here is ignored rather than rejected.
        /// </summary>
        private static readonly HashSet<string> WordCommonColumnNames = new HashSet<string>()
        {
            "Title", "DescText", "ShowUrl", "TargetUrl", "H11", "H21", "H31",
            "TargetUrl1", "TargetUrl2", "TargetUrl3",
            "SubpathText11", "SubpathText12", "SubpathText13",
            "SubpathText21", "SubpathText22", "SubpathText23",
            "SubpathText31", "SubpathText32", "SubpathText33"
        };

        /// <summary>
        /// Blanks every requested field that holds text on a single model. Returns true if at least
        /// one field changed. Unknown names are skipped. On an exception the error is logged, and
        /// whatever was changed so far is kept and reported.
        /// </summary>
        private static bool ClearWordColumns(MSeniorHotspotGuide aModel, WordDeleteEditModel aData)
        {
            bool IsModified = false;
            try
            {
                foreach (var item in aData.Coloums)
                {
                    switch (item)
                    {
                        case "Title":
                            if (!String.IsNullOrEmpty(aModel.Title)) { aModel.Title = ""; IsModified = true; }
                            break;
                        case "DescText":
                            if (!String.IsNullOrEmpty(aModel.DescText)) { aModel.DescText = ""; IsModified = true; }
                            break;
                        case "ShowUrl":
                            if (!String.IsNullOrEmpty(aModel.ShowUrl)) { aModel.ShowUrl = ""; IsModified = true; }
                            break;
                        case "TargetUrl":
                            if (!String.IsNullOrEmpty(aModel.TargetUrl)) { aModel.TargetUrl = ""; IsModified = true; }
                            break;
                        case "H11":
                            if (!String.IsNullOrEmpty(aModel.H11)) { aModel.H11 = ""; IsModified = true; }
                            break;
                        case "H21":
                            if (!String.IsNullOrEmpty(aModel.H21)) { aModel.H21 = ""; IsModified = true; }
                            break;
                        case "H31":
                            if (!String.IsNullOrEmpty(aModel.H31)) { aModel.H31 = ""; IsModified = true; }
                            break;
                        case "TargetUrl1":
                            if (!String.IsNullOrEmpty(aModel.TargetUrl1)) { aModel.TargetUrl1 = ""; IsModified = true; }
                            break;
                        case "TargetUrl2":
                            if (!String.IsNullOrEmpty(aModel.TargetUrl2)) { aModel.TargetUrl2 = ""; IsModified = true; }
                            break;
                        case "TargetUrl3":
                            if (!String.IsNullOrEmpty(aModel.TargetUrl3)) { aModel.TargetUrl3 = ""; IsModified = true; }
                            break;
                        case "SubpathText11":
                            if (!String.IsNullOrEmpty(aModel.SubpathText11)) { aModel.SubpathText11 = ""; IsModified = true; }
                            break;
                        case "SubpathText12":
                            if (!String.IsNullOrEmpty(aModel.SubpathText12)) { aModel.SubpathText12 = ""; IsModified = true; }
                            break;
                        case "SubpathText13":
                            if (!String.IsNullOrEmpty(aModel.SubpathText13)) { aModel.SubpathText13 = ""; IsModified = true; }
                            break;
                        case "SubpathText21":
                            if (!String.IsNullOrEmpty(aModel.SubpathText21)) { aModel.SubpathText21 = ""; IsModified = true; }
                            break;
                        case "SubpathText22":
                            if (!String.IsNullOrEmpty(aModel.SubpathText22)) { aModel.SubpathText22 = ""; IsModified = true; }
                            break;
                        case "SubpathText23":
                            if (!String.IsNullOrEmpty(aModel.SubpathText23)) { aModel.SubpathText23 = ""; IsModified = true; }
                            break;
                        case "SubpathText31":
                            if (!String.IsNullOrEmpty(aModel.SubpathText31)) { aModel.SubpathText31 = ""; IsModified = true; }
                            break;
                        case "SubpathText32":
                            if (!String.IsNullOrEmpty(aModel.SubpathText32)) { aModel.SubpathText32 = ""; IsModified = true; }
                            break;
                        case "SubpathText33":
                            if (!String.IsNullOrEmpty(aModel.SubpathText33)) { aModel.SubpathText33 = ""; IsModified = true; }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return IsModified;
        }

#if HOTSPOTGUIDE_DBHS
        // WordCommon reads and writes through another data framework: DBKey.GetDBHS (CurDBHandler, TableNameManager),
        // RecordType.Record_SeniorHotspotGuide, DalSeniorHotspotGuide.GetModelByDataRow, JWTools.JWUpdateHelper, the edit
        // model's UpdateCoorUuid, GridIndexFactory.NeedUpdate, TaskCommand.NeedReport/DoReport: in no part under any name;
        // nothing calls it.
        /// <summary>
        /// Blanks the chosen text and link fields of the selected guide records. It reports
        /// progress and commits or rolls back as one transaction. Result is true only if everything
        /// committed.
        /// </summary>
        public static AdvEditResult WordCommon(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, WordCommonEditModel aData )
        {
            // The transaction is begun before the try, so the writer is held from here until the
            // finally block.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _GridAgent = new GridIndexFactory(aKey);
            var _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();

            try
            {
                List<string> _UpdateColumns;
                DateTime _UpdateTime;
                int _TaskTotalCount = 0;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                // Processes one batch of uuids inside the shared transaction and reports progress
                // against the total selection.
                bool WordCommonTask(List<long> aUuids, List<string> UpdateColumns, bool NeedBackup)
                {
                    // Only the uuid and the chosen columns, including the audit columns, are read
                    // for the selected uuids. The model is filled from that partial row.
                    var dt = aKey.GetDBHS().CurDBHandler.GetDataTable($"select uuid,{string.Join(",", UpdateColumns)} from {aKey.GetDBHS().TableNameManager.GetCurMainDBTableName(RecordType.Record_SeniorHotspotGuide)} where uuid in ({string.Join(",", aUuids)})");
                    foreach (var row in dt.AsEnumerable())
                    {
                        var _data = DalSeniorHotspotGuide.GetModelByDataRow(aKey.GetDBHS(), row);


                        // A field counts as changed only if it held text. If every chosen field of
                        // a record is already null or empty, the record is neither written nor
                        // re-stamped.
                        bool IsModified = false;
                        foreach (var item in UpdateColumns)
                        {

                            switch (item)
                            {
                                case "Title":
                                    if (!String.IsNullOrEmpty(_data.Title))
                                    {
                                        _data.Title = "";
                                        IsModified = true;
                                    }
                                    break;
                                case "DescText":
                                    if (!String.IsNullOrEmpty(_data.DescText))
                                    {
                                        _data.DescText = "";
                                        IsModified = true;
                                    }
                                    break;
                                case "ShowUrl":
                                    if (!String.IsNullOrEmpty(_data.ShowUrl))
                                    {
                                        _data.ShowUrl = "";
                                        IsModified = true;
                                    }
                                    break;
                                case "TargetUrl":
                                    if (!String.IsNullOrEmpty(_data.TargetUrl))
                                    {
                                        _data.TargetUrl = "";
                                        IsModified = true;
                                    }
                                    break;
                                case "H11":
                                    if (!String.IsNullOrEmpty(_data.H11))
                                    {
                                        _data.H11 = "";
                                        IsModified = true;
                                    }
                                    break;
                                case "H21":
                                    if (!String.IsNullOrEmpty(_data.H21))
                                    {
                                        _data.H21 = "";
                                        IsModified = true;
                                    }
                                    break;
                                case "H31":
                                    if (!String.IsNullOrEmpty(_data.H31))
                                    {
                                        _data.H31 = "";
                                        IsModified = true;
                                    }
                                    break;
                                case "TargetUrl1":
                                    if (!String.IsNullOrEmpty(_data.TargetUrl1))
                                    {
                                        _data.TargetUrl1 = "";
                                        IsModified = true;
                                    }
                                    break;
                                case "TargetUrl2":
                                    if (!String.IsNullOrEmpty(_data.TargetUrl2))
                                    {
                                        _data.TargetUrl2 = "";
                                        IsModified = true;
                                    }
                                    break;
                                case "TargetUrl3":
                                    if (!String.IsNullOrEmpty(_data.TargetUrl3))
                                    {
                                        _data.TargetUrl3 = "";
                                        IsModified = true;
                                    }
                                    break;
                                case "SubpathText11":
                                    if (!String.IsNullOrEmpty(_data.SubpathText11))
                                    {
                                        _data.SubpathText11 = "";
                                        IsModified = true;
                                    }
                                    break;
                                case "SubpathText12":
                                    if (!String.IsNullOrEmpty(_data.SubpathText12))
                                    {
                                        _data.SubpathText12 = "";
                                        IsModified = true;
                                    }
                                    break;
                                case "SubpathText13":
                                    if (!String.IsNullOrEmpty(_data.SubpathText13))
                                    {
                                        _data.SubpathText13 = "";
                                        IsModified = true;
                                    }
                                    break;
                                case "SubpathText21":
                                    if (!String.IsNullOrEmpty(_data.SubpathText21))
                                    {
                                        _data.SubpathText21 = "";
                                        IsModified = true;
                                    }
                                    break;
                                case "SubpathText22":
                                    if (!String.IsNullOrEmpty(_data.SubpathText22))
                                    {
                                        _data.SubpathText22 = "";
                                        IsModified = true;
                                    }
                                    break;
                                case "SubpathText23":
                                    if (!String.IsNullOrEmpty(_data.SubpathText23))
                                    {
                                        _data.SubpathText23 = "";
                                        IsModified = true;
                                    }
                                    break;
                                case "SubpathText31":
                                    if (!String.IsNullOrEmpty(_data.SubpathText31))
                                    {
                                        _data.SubpathText31 = "";
                                        IsModified = true;
                                    }
                                    break;
                                case "SubpathText32":
                                    if (!String.IsNullOrEmpty(_data.SubpathText32))
                                    {
                                        _data.SubpathText32 = "";
                                        IsModified = true;
                                    }
                                    break;
                                case "SubpathText33":
                                    if (!String.IsNullOrEmpty(_data.SubpathText33))
                                    {
                                        _data.SubpathText33 = "";
                                        IsModified = true;
                                    }
                                    break;

                            }
                        }

                        if (IsModified)
                        {
                            // The modify user and time must be set on the model before Update,
                            // because those audit columns are part of the columns written.
                            JWTools.JWUpdateHelper.GetHS_UpdateInfo(_data, aData.UpdateCoorUuid);
                            _DBHelper.Update(_data, UpdateColumns, aData.NeedBackup);
                            if (aData.NeedBackup)
                            {
                                // aNeedCommit is false so the grid index changes wait for the
                                // commit after the transaction succeeds.
                                _GridAgent.NeedUpdate(_data.MainDBName_Ex, _data.UUID, aNeedCommit: false);
                            }
                        }

                        // Batches run on several threads, so the shared counter needs an atomic
                        // increment. It counts every row read, whether or not it was modified.
                        Interlocked.Increment(ref _TaskCurrentCount);
                        if (aComm.NeedReport(_TaskCurrentCount, _TaskTotalCount))
                            aComm.DoReport(_TaskCurrentCount, _TaskTotalCount);//报告任务进度    
                    }

                    // Cancellation is only checked after a batch has read all its rows. A batch
                    // already running finishes, and the false it returns makes the caller roll
                    // back.
                    return aComm.IsCancel ? false : true;
                }

                #region 

                // A cancel before any work returns at once. The transaction is already open, and
                // the finally block still releases the writer.
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                _UpdateColumns = new List<string>() { "DS_MODIFYTIME", "DS_MODIFYUSER", "DS_MODIFYTIME_UPDATE" };
                // Audit columns go first so every written row is stamped. Names from the request
                // are only kept when they are in WordCommonColumnNames, which also keeps unknown
                // text out of the SQL built below. Nulls are dropped and duplicates removed, so
                // Coloums {"Title", "Title", "Foo", null} gives DS_MODIFYTIME, DS_MODIFYUSER,
                // DS_MODIFYTIME_UPDATE, Title.
                _UpdateColumns.AddRange(aData.Coloums.Where(c => c != null && WordCommonColumnNames.Contains(c)).Distinct());

                _UpdateTime = DateTime.Now;
                // The progress total is the number of selected uuids, and the counter restarts at
                // zero for this run.
                _TaskTotalCount = aSelectedUuid.Count;
                _TaskCurrentCount = 0;
                _TaskResult = true;


                // Splits the selection into batches using EditorConfig.TaskCount and runs them in
                // parallel. All batches share one DBHelper and therefore one transaction. The
                // result is the AND of every batch, so a single false fails the whole edit.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, Editor.Domain.Config.EditorConfig.TaskCount), u => _TaskResult &= WordCommonTask(u, _UpdateColumns, aData.NeedBackup));

                #endregion

                // All or nothing: a cancel or any failed batch rolls back every row written by
                // every batch.
                if (aComm.IsCancel || _TaskResult == false)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }

                // The database commits first. Only after that are the grid index and tree status
                // committed, so they never reflect rows that were rolled back.
                _DBHelper.Commit();
                if (aData.NeedBackup)
                {
                    _GridAgent.Commit();
                }
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception ex)
            {
                // Any exception rolls back the whole transaction and is logged. Exceptions thrown
                // inside batches reach this handler wrapped by Parallel.ForEach.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                // Runs on every return path, including an early cancel and a rollback.
                _DBHelper.ReleaseWriter();
            }
        }
#endif


        #region 自定义模块代码

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;

namespace Editor.BLL.EditorDB
{
    public partial class BLists
    {
        /// <summary>
        /// The link columns of the tracking-parameter edits (BLLs.BLists' lists, whose own AddTrackPara/DelTrackPara
        /// are another product's).
        /// </summary>
        private static readonly List<string> TrackParaColumns = new List<string>() { CLists.Url1, CLists.Url2, CLists.Url3, CLists.Url4, CLists.Url5, CLists.Url6 };

        /// <summary>
        /// 增加追踪参数 (the call of the batch tracking commands): the entry around the first commit's worker
        /// AddTrackParaState.UpdateTagsFiltered (.EditDeleteWorkers), in the form of the other kinds' (PC short sublinks' DelTrackPara).
        /// </summary>
        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            AddTrackParaState _State = new AddTrackParaState();
            _State.aCommand = aCommand;
            _State.aKey = aKey;
            _State._DBHelper = new DBHelper(aKey);
            _State._DBHelper.BeginTransaction();
            _State._TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aCommand.IsCancel)
                {
                    return false;
                }
                List<string> _Columns = new List<string>(TrackParaColumns) { CLists.LastUpdateTime, CLists.Tag, CLists.LocalStatus };
                _State._UpdateColumn = _Columns.ToArray();
                _State._ValidColumns = new List<string>(TrackParaColumns);
                _State._PCPara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, 1);
                _State._MPara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, 2);
                _State._UpdateTime = DateTime.Now;
                _State._TaskTotalCount = aUUIDs.Count;
                _State._TaskCurrentCount = 0;
                _State._TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 },
                    new Action<List<long>>(_State.UpdateTagsFiltered));
                if (aCommand.IsCancel || !_State._TaskResult)
                {
                    _State._DBHelper.Rollback();
                    return false;
                }
                _State._DBHelper.Commit();
                _State._TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _State._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _State._DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 删除追踪参数 (the call of the batch tracking commands): no piece of this product's lists holds the
        /// batch (BLLs.BLists' is another product's); over TrackParaEdit, on the same link columns.
        /// </summary>
        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_Lists.TableName, EDataType.Lists, TrackParaColumns.ToArray(), false);
        }

        /// <summary>
        /// 设置Url追踪 (the call of the batch tracking command): .CommonEditTrackUrl's TrackURL is another product's (CID, CCID,
        /// IsNew columns) and stays under its #if; this is the entry around the first commit's worker
        /// TemplateUpdateContext.ApplyTemplateUpdates (.WordAndTemplateWorkers), in batches of EditorConfig.TaskCount, one transaction.
        /// </summary>
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            TemplateUpdateContext _Context = new TemplateUpdateContext();
            _Context.aComm = aComm;
            _Context.aKey = aKey;
            _Context.aTemplate = aTemplate;
            _Context._DBHelper = new DBHelper(aKey);
            _Context._DBHelper.BeginTransaction();
            _Context._TreeStatus = new TreeEditStatusFactory(aKey);
            _Context._EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _Context._EditResult.Result = false;
                    return _Context._EditResult;
                }
                _Context._UpdateColumns = new List<string>() { CLists.Tag, CLists.LastUpdateTime, CLists.LocalStatus };
                if (aTemplate.URLModel.Coloums != null)
                {
                    _Context._UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }
                _Context._UpdateTime = DateTime.Now;
                _Context._TaskTotalCount = UUIDs.Count;
                _Context._TaskCurrentCount = 0;
                _Context._TaskResult = true;
                _Context._EditResult.TotalCount = UUIDs.Count;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount), new Action<List<long>>(_Context.ApplyTemplateUpdates));
                if (aComm.IsCancel || !_Context._TaskResult)
                {
                    _Context._DBHelper.Rollback();
                    _Context._EditResult.Result = false;
                    return _Context._EditResult;
                }
                _Context._DBHelper.Commit();
                _Context._TreeStatus.Commit();
                _Context._EditResult.Result = true;
                return _Context._EditResult;
            }
            catch (Exception ex)
            {
                _Context._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _Context._EditResult.Result = false;
                return _Context._EditResult;
            }
            finally
            {
                _Context._DBHelper.ReleaseWriter();
            }
        }
    }
}

using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Name = Editor.Domain.EditorDB.TableColumn.CPCShortSublinks;

namespace Editor.BLL.EditorDB
{
    public partial class BPCShortSublinks
    {
        /// <summary>
        /// 增加追踪参数 (the call of the batch tracking commands): the entry around the first commit's worker
        /// AddTrackParaState.ValidateAndUpdate (BPCShortSublinks.TagPauseWorkers), in the form of DelTrackPara (.TrackParaAddRestore); .ToApiAndEdits's
        /// AddTrackPara is another product's (Status/Modify/UpdateTime columns) and stays under its #if.
        /// </summary>
        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            AddTrackParaState _State = new AddTrackParaState();
            _State.aCommand = aCommand;
            _State.aKey = aKey;
            _State._DBHelper = new DBHelper(_State.aKey);
            _State._DBHelper.BeginTransaction();
            _State._TreeStatus = new TreeEditStatusFactory(_State.aKey);
            try
            {
                if (_State.aCommand.IsCancel)
                {
                    return false;
                }
                _State._UpdateColumn = new string[] { Name.Url1, Name.Url2, Name.Url3, Name.Url4, Name.Url5, Name.Url6, Name.Url7, Name.Url8, Name.Url9, Name.Url10, Name.LastUpdateTime, Name.Tag, Name.LocalStatus };
                _State._ValidColumns = new List<string>() { Name.Url1, Name.Url2, Name.Url3, Name.Url4, Name.Url5, Name.Url6, Name.Url7, Name.Url8, Name.Url9, Name.Url10 };
                _State._PCPara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, 1);
                _State._MPara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, 2);
                _State._UpdateTime = DateTime.Now;
                _State._TaskTotalCount = aUUIDs.Count;
                _State._TaskCurrentCount = 0;
                _State._TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 },
                    new Action<List<long>>(_State.ValidateAndUpdate));
                if (_State.aCommand.IsCancel || !_State._TaskResult)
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
                LogContext.GetLogger().Print.Error("AddTrackPara出错", ex);
                return false;
            }
            finally
            {
                _State._DBHelper.ReleaseWriter();
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Name = Editor.Domain.EditorDB.TableColumn.CShortGuides;

namespace Editor.BLL.EditorDB
{
    public partial class BShortGuides
    {
        /// <summary>
        /// The link columns of the tracking-parameter edits, as BShortGuides.QuickEdits's AddTrackPara/DelTrackPara list them.
        /// </summary>
        private static readonly List<string> TrackParaColumns = new List<string>() { Name.Url11, Name.Url12, Name.Url13, Name.Url14, Name.Url21, Name.Url22, Name.Url23, Name.Url24, Name.Url31, Name.Url32, Name.Url33, Name.Url34 };

        /// <summary>
        /// 增加追踪参数 (the call of the batch tracking commands): .QuickEdits's AddTrackPara is written on another product's
        /// data layer and stays under its #if; this is the entry around the first commit's worker
        /// AddTrackParaContext.UpdateGuides (.QuickEditContexts), with this table's bookkeeping columns.
        /// </summary>
        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            AddTrackParaContext _Context = new AddTrackParaContext();
            _Context.aCommand = aCommand;
            _Context.aKey = aKey;
            _Context._DBHelper = new DBHelper(aKey);
            _Context._DBHelper.BeginTransaction();
            _Context._TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aCommand.IsCancel)
                {
                    return false;
                }
                _Context._UpdateColumn = TrackParaUpdateColumns();
                _Context._ValidColumns = new List<string>(TrackParaColumns);
                _Context._PCPara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, 1);
                _Context._MPara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, 2);
                _Context._UpdateTime = DateTime.Now;
                _Context._TaskTotalCount = aUUIDs.Count;
                _Context._TaskCurrentCount = 0;
                _Context._TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 },
                    new Action<List<long>>(_Context.UpdateGuides));
                return EndTrackPara(aCommand, _Context._DBHelper, _Context._TreeStatus, _Context._TaskResult);
            }
            catch (Exception ex)
            {
                _Context._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _Context._DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 删除追踪参数: as AddTrackPara, around DelTrackParaContext.UpdateGuides (.QuickEditContexts).
        /// </summary>
        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            DelTrackParaContext _Context = new DelTrackParaContext();
            _Context.aCommand = aCommand;
            _Context.aKey = aKey;
            _Context._DBHelper = new DBHelper(aKey);
            _Context._DBHelper.BeginTransaction();
            _Context._TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                if (aCommand.IsCancel)
                {
                    return false;
                }
                _Context._UpdateColumn = TrackParaUpdateColumns();
                _Context._ValidColumns = new List<string>(TrackParaColumns);
                _Context._UpdateTime = DateTime.Now;
                _Context._TaskTotalCount = aUUIDs.Count;
                _Context._TaskCurrentCount = 0;
                _Context._TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 },
                    new Action<List<long>>(_Context.UpdateGuides));
                return EndTrackPara(aCommand, _Context._DBHelper, _Context._TreeStatus, _Context._TaskResult);
            }
            catch (Exception ex)
            {
                _Context._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _Context._DBHelper.ReleaseWriter();
            }
        }

        private static string[] TrackParaUpdateColumns()
        {
            List<string> _Columns = new List<string>(TrackParaColumns) { Name.LastUpdateTime, Name.Tag, Name.LocalStatus };
            return _Columns.ToArray();
        }

        /// <summary>
        /// A cancel or a failed batch keeps nothing; else the rows and then the tree status are committed.
        /// </summary>
        private static bool EndTrackPara(TaskCommand aCommand, DBHelper aDBHelper, TreeEditStatusFactory aTreeStatus, bool aTaskResult)
        {
            if (aCommand.IsCancel || !aTaskResult)
            {
                aDBHelper.Rollback();
                return false;
            }
            aDBHelper.Commit();
            aTreeStatus.Commit();
            return true;
        }
    }
}

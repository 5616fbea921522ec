using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 批量增加追踪参数 of the guides, which 001's TrackParaTasks calls: the first commit's (.PauseDefaultTrack, under
    /// #if BGUIDES_TRACKPARA_FIELDS) selects and writes tracking-parameter field columns that no guides table holds;
    /// the batches are BGuides.TrackAddRestoreWorkers's GuideValidationTask.ProcessGuideBatch, set up with .PauseDefaultTrack's values as BGuides.DelTrackPara sets up
    /// DeleteTrackParaContext.
    /// </summary>
    public partial class BGuides
    {
        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            var _Context = new GuideValidationTask { aCommand = aCommand, _DBHelper = _DBHelper, aKey = aKey, _TreeStatus = _TreeStatus };
            try
            {
                if (aCommand.IsCancel)
                {
                    return false;
                }
                _Context._UpdateColumn = new string[] { StringTable.StringTable.Get(65992), StringTable.StringTable.Get(66006),
                        StringTable.StringTable.Get(66020), StringTable.StringTable.Get(66034),
                        StringTable.StringTable.Get(66048), StringTable.StringTable.Get(66062),
                        StringTable.StringTable.Get(66076), StringTable.StringTable.Get(66090),
                        StringTable.StringTable.Get(66104), StringTable.StringTable.Get(66118), StringTable.StringTable.Get(66134),
                        StringTable.StringTable.Get(66148), StringTable.StringTable.Get(66162), StringTable.StringTable.Get(66176), StringTable.StringTable.Get(66190),
                        StringTable.StringTable.Get(66204), StringTable.StringTable.Get(66218), StringTable.StringTable.Get(66232), StringTable.StringTable.Get(66246),
                        StringTable.StringTable.Get(66260), StringTable.StringTable.Get(66276), StringTable.StringTable.Get(66290), StringTable.StringTable.Get(66304),
                        StringTable.StringTable.Get(66318), StringTable.StringTable.Get(66332), StringTable.StringTable.Get(66346), StringTable.StringTable.Get(66360),
                        StringTable.StringTable.Get(66374), StringTable.StringTable.Get(66388), StringTable.StringTable.Get(66402),
                        StringTable.StringTable.Get(52808), StringTable.StringTable.Get(52818),
                      StringTable.StringTable.Get(65744)};
                _Context._ValidColumns = new List<string>(_Context._UpdateColumn);
                _Context._ValidColumns.RemoveRange(30, 3);
                _Context._DefaultUrl = AllowDomainFactory.GetPCAllowDomain(aKey)[0];
                _Context._PCPara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, 1);
                _Context._MPara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, 2);
                _Context._UpdateTime = DateTime.Now;
                _Context._TaskTotalCount = aUUIDs.Count;
                _Context._TaskCurrentCount = 0;
                _Context._TaskResult = true;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions { MaxDegreeOfParallelism = 8 }, _Context.ProcessGuideBatch);
                if (aCommand.IsCancel || !_Context._TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(StringTable.StringTable.Get(160248), ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
    }
}

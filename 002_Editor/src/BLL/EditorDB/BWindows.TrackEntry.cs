using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;

namespace Editor.BLL.EditorDB
{
    public partial class BWindows
    {
        /// <summary>
        /// 增加追踪参数 (the call of the batch tracking commands): the entry around the first commit's worker
        /// BWindows.Other's TaskExecute3 (the empty addresses take the account's first allowed domains, then the
        /// tracking parameter), with the values .ValidationAndEdits's AddTrackPara sets up (its own worker, AddTrackPara_, is another
        /// product's: SqlMaker, MWindows.C_* columns, and stays under its #if); one transaction. TaskExecute3 keeps
        /// its result to itself, so only a cancel, a missing domain or an error here gives false.
        /// </summary>
        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            try
            {
                if (aCommand.IsCancel)
                {
                    return false;
                }
                List<string> _ValidColumns = new List<string>() { CWindows.Url1, CWindows.Url2, CWindows.Url3, CWindows.Url4 };
                new BWindows().TaskExecute3(aCommand, EDataType.Windows, aKey, default(TaskSign), TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount),
                    AllowDomainFactory.GetPCAllowDomain(aKey)[0], AllowDomainFactory.GetMobileAllowDomain(aKey)[0], _ValidColumns,
                    string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, 1), string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, 2));
                if (aCommand.IsCancel)
                {
                    _DBHelper.Rollback();
                    return false;
                }
                _DBHelper.Commit();
                return true;
            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 设置Url追踪 (the call of the batch tracking command): .WordCommonTrackUrl's TrackURL is another product's (SelectAll,
        /// Mark/UpdateTime columns) and stays under its #if; this is the entry around the first commit's worker
        /// TrackUrlContext.RunUrlTemplate (.TaskStates), in batches of EditorConfig.TaskCount, one transaction.
        /// </summary>
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            TrackUrlContext _Context = new TrackUrlContext();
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
                _Context._UpdateColumns = new List<string>() { CWindows.Tag, CWindows.LastUpdateTime, CWindows.LocalStatus };
                if (aTemplate.URLModel.Coloums != null)
                {
                    _Context._UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }
                _Context._UpdateTime = DateTime.Now;
                _Context._TaskTotalCount = UUIDs.Count;
                _Context._TaskCurrentCount = 0;
                _Context._TaskResult = true;
                _Context._EditResult.TotalCount = UUIDs.Count;
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount), new Action<List<long>>(_Context.RunUrlTemplate));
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

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 关键词 设置Url追踪: the entry around BKeyword.BatchUpdateContext's tracking worker, and the address edit of one keyword.
    /// </summary>
    public partial class BKeyword
    {
        /// <summary>
        /// Track编辑操作: the entry the commands call, around BKeyword.BatchUpdateContext's worker
        /// (BatchUpdateContext.ProcessKeywordUpdates): batches of EditorConfig.TaskCount in one
        /// transaction, the tree status committed after it; a cancel or a failed batch keeps none.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            var _Context = new BatchUpdateContext()
            {
                aComm = aComm,
                aKey = aKey,
                aTemplate = aTemplate,
                _DBHelper = new DBHelper(aKey),
                _TreeStatus = new TreeEditStatusFactory(aKey),
                _EditResult = new AdvEditResult() { TotalCount = UUIDs.Count },
                _UpdateColumns = new List<string>() { nameof(MKeyword.VisitUrl), nameof(MKeyword.MobileVisitUrl), nameof(MKeyword.LocalStatus), nameof(MKeyword.Tag), nameof(MKeyword.LastUpdateTime) },
                _UpdateTime = DateTime.Now,
                _TaskResult = true,
                _TaskTotalCount = UUIDs.Count
            };
            _Context._DBHelper.BeginTransaction();
            try
            {
                foreach (List<long> _Part in TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount))
                {
                    _Context.ProcessKeywordUpdates(_Part);
                }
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
            catch (Exception e)
            {
                _Context._DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
                _Context._EditResult.Result = false;
                return _Context._EditResult;
            }
            finally
            {
                _Context._DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Track 编辑操作: true when the template changed at least one of the listed address columns;
        /// an empty address is left as it is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool URLTrackFun(MKeyword aSource, MConditionTemplate aModel)
        {
            bool _Result = false;
            try
            {
                foreach (var _Column in aModel.URLModel.Coloums)
                {
                    switch (_Column)
                    {
                        case nameof(MKeyword.VisitUrl):
                            if (!string.IsNullOrEmpty(aSource.VisitUrl))
                            {
                                var _Edit = URLEditHelper.URLEditHttp(aSource.VisitUrl, aModel);
                                if (_Edit.Result)
                                {
                                    aSource.VisitUrl = _Edit.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case nameof(MKeyword.MobileVisitUrl):
                            if (!string.IsNullOrEmpty(aSource.MobileVisitUrl))
                            {
                                var _Edit = URLEditHelper.URLEditHttp(aSource.MobileVisitUrl, aModel);
                                if (_Edit.Result)
                                {
                                    aSource.MobileVisitUrl = _Edit.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return _Result;
        }

        /// <summary>
        /// The row's LocalStatus after a check of aColumns: their earlier errors go, the new ones come in;
        /// no error left is stored as "".
        /// </summary>
        private static string MergeLocalStatus(string aLocalStatus, List<ValidResult> aValids, string[] aColumns)
        {
            List<LocalStatusModel> _Old = JsonHelper.Deserialize<List<LocalStatusModel>>(aLocalStatus);
            if (_Old != null)
            {
                _Old.RemoveAll(e => aColumns.Contains(e.ColumnName));
            }
            if (aValids != null && aValids.Count > 0)
            {
                if (_Old == null)
                {
                    _Old = new List<LocalStatusModel>();
                }
                _Old.AddRange(aValids.Where(v => v.IsError).Select(v => new LocalStatusModel() { ColumnName = v.ColumnName, ErrorCode = v.ErrorCode }));
            }
            return _Old == null || _Old.Count == 0 ? "" : JsonHelper.SerializeObject(_Old);
        }
    }
}

using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The task state that BSeniorBooking.FieldStatusValid and .StartUrlEdit read through the instance (declared once here, as
    /// their uses read it), the batch worker BatchEdit that .StartUrlEdit hands its per-batch work to, the URL
    /// edit URLEditFun that .StartUrlEdit calls and the two tracking-parameter steps of .CheckParaDataAccess's UpdateTrackPara;
    /// no piece that builds holds them but the second, the wrapper of .CheckParaDataAccess's CheckPara.
    /// </summary>
    public partial class BSeniorBooking
    {
        private DBKey aKey;
        private DBHelper _DBHelper;
        private TreeEditStatusFactory _TreeStatus;
        private List<string> _UpdateColumns;
        private DateTime _UpdateTime;
        private bool _TaskResult;
        private int _TaskCurrentCount;
        private int _TaskTotalCount;

        /// <summary>
        /// Runs aBatch on the UUIDs in batches of EditorConfig.TaskCount, side by side; the result is
        /// false when a batch failed (it clears _TaskResult) or the task was cancelled.
        /// </summary>
        private void BatchEdit(TaskCommand aComm, AdvEditResult aResult, List<long> aUuids, Action<List<long>> aBatch)
        {
            _TaskResult = true;
            _TaskCurrentCount = 0;
            _TaskTotalCount = aUuids.Count;
            try
            {
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUuids, EditorConfig.TaskCount), aBatch);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                _TaskResult = false;
            }
            aResult.Result = _TaskResult && !aComm.IsCancel;
        }

        /// <summary>
        /// The template's URL edit on each listed address column (TargetUrl, SubpathUrl1..3); true when
        /// one changed. An empty address stays empty.
        /// </summary>
        public static bool URLEditFun(MSeniorBooking aSource, MConditionTemplate aModel)
        {
            bool _Result = false;
            try
            {
                foreach (string _Column in aModel.URLModel.Coloums)
                {
                    switch (_Column)
                    {
                        case nameof(MSeniorBooking.TargetUrl): aSource.TargetUrl = URLEdit(aSource.TargetUrl, aModel, ref _Result); break;
                        case nameof(MSeniorBooking.SubpathUrl1): aSource.SubpathUrl1 = URLEdit(aSource.SubpathUrl1, aModel, ref _Result); break;
                        case nameof(MSeniorBooking.SubpathUrl2): aSource.SubpathUrl2 = URLEdit(aSource.SubpathUrl2, aModel, ref _Result); break;
                        case nameof(MSeniorBooking.SubpathUrl3): aSource.SubpathUrl3 = URLEdit(aSource.SubpathUrl3, aModel, ref _Result); break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return _Result;
        }

        private static string URLEdit(string aUrl, MConditionTemplate aModel, ref bool aChanged)
        {
            if (string.IsNullOrEmpty(aUrl))
            {
                return aUrl;
            }
            URLEditResult _Edit = URLEditHelper.URLEditHttp(aUrl, aModel);
            if (!_Edit.Result)
            {
                return aUrl;
            }
            aChanged = true;
            return _Edit.NewValue;
        }

        /// <summary>
        /// Removes the tracking parameter from each address column named (TargetUrl, SubpathUrl1..3).
        /// </summary>
        private static void RemoveTrackParaFromColumns(MSeniorBooking aModel, List<string> aColumns)
        {
            SetUrls(aModel, aColumns, aUrl => UrlParameterEditor.RemoveUrlParameter(aUrl));
        }

        /// <summary>
        /// Adds the tracking parameter aPCPara to each address column named: the first commit's row step
        /// CheckPara (.CheckParaDataAccess, the account check's), whose column names are hidden strings.
        /// </summary>
        private static void AddTrackParaToColumns(MSeniorBooking aModel, List<string> aColumns, string aPCPara)
        {
            CheckPara(aModel, aPCPara, aColumns);
        }

        private static void SetUrls(MSeniorBooking aModel, List<string> aColumns, Func<string, URLEditResult> aEdit)
        {
            foreach (string _Column in aColumns)
            {
                URLEditResult _Edit;
                switch (_Column)
                {
                    case nameof(MSeniorBooking.TargetUrl): _Edit = aEdit(aModel.TargetUrl); if (_Edit.Result) aModel.TargetUrl = _Edit.NewValue; break;
                    case nameof(MSeniorBooking.SubpathUrl1): _Edit = aEdit(aModel.SubpathUrl1); if (_Edit.Result) aModel.SubpathUrl1 = _Edit.NewValue; break;
                    case nameof(MSeniorBooking.SubpathUrl2): _Edit = aEdit(aModel.SubpathUrl2); if (_Edit.Result) aModel.SubpathUrl2 = _Edit.NewValue; break;
                    case nameof(MSeniorBooking.SubpathUrl3): _Edit = aEdit(aModel.SubpathUrl3); if (_Edit.Result) aModel.SubpathUrl3 = _Edit.NewValue; break;
                }
            }
        }
    }
}

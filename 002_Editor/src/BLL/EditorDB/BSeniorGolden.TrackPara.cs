using System.Collections.Generic;
using System.Linq;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.BLL.Factory;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// SeniorGolden: 批量增加/删除追踪参数 (the calls of the batch tracking commands, which no piece of this kind holds):
    /// over TrackParaEdit, on the kind's address columns.
    /// </summary>
    public partial class BSeniorGolden
    {
        /// <summary>
        /// The address columns the tracking edits work on.
        /// </summary>
        private static readonly string[] TrackUrlColumns = { nameof(JW_SeniorGolden.TargetUrl), nameof(JW_SeniorGolden.SubpathUrl11), nameof(JW_SeniorGolden.SubpathUrl12), nameof(JW_SeniorGolden.SubpathUrl13), nameof(JW_SeniorGolden.SubpathUrl21), nameof(JW_SeniorGolden.SubpathUrl22), nameof(JW_SeniorGolden.SubpathUrl23), nameof(JW_SeniorGolden.SubpathUrl31), nameof(JW_SeniorGolden.SubpathUrl32), nameof(JW_SeniorGolden.SubpathUrl33) };

        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorGolden.TableName, EDataType.SeniorGolden, TrackUrlColumns, true);
        }

        public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_SeniorGolden.TableName, EDataType.SeniorGolden, TrackUrlColumns, false);
        }

        /// <summary>
        /// 设置Url追踪: the entry BatchTrackPara calls, around BSeniorGolden.EditByCondition's worker (EditByCondition_URL_Task),
        /// chunks of EditorConfig.TaskCount side by side in one transaction, the tree status committed after it;
        /// a cancel or a failed chunk keeps none. (BSeniorGolden.TrackUrlAndWordEdit's TrackURL is written over another golden
        /// model's columns and data layer and stays out.)
        /// </summary>
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult() { TotalCount = UUIDs.Count };
            List<string> _UpdateColumns = new List<string>(aTemplate.URLModel.Coloums) { nameof(MSeniorGolden.LocalStatus), nameof(MSeniorGolden.Tag), nameof(MSeniorGolden.LastUpdateTime) };
            System.DateTime _UpdateTime = System.DateTime.Now;
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = UUIDs.Count;
            _DBHelper.BeginTransaction();
            try
            {
                System.Threading.Tasks.Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, Editor.Domain.Config.EditorConfig.TaskCount), _TaskUuids =>
                    EditByCondition_URL_Task(_TaskUuids, ref _TaskResult, aComm, aTemplate, _DBHelper, aKey, _TreeStatus, _EditResult, _UpdateColumns, ref _TaskCurrentCount, ref _TaskTotalCount, _UpdateTime));
                _EditResult.Result = _TaskResult && !aComm.IsCancel;
                if (!_EditResult.Result)
                {
                    _DBHelper.Rollback();
                    return _EditResult;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// The two steps of BSeniorGolden.CheckPara's UpdateTrackPara: the tracking parameter removed
        /// from each named address column (no piece holds it), then (with conversion on) the conversion parameter
        /// added to each by the first commit's row step CheckModel (.CheckPara, the account check's).
        /// </summary>
        private static void RemoveTrackParaFromColumns(MSeniorGolden aModel, List<string> aColumns)
        {
            EditUrls(aModel, aColumns, aUrl => UrlParameterEditing.UrlParameterEditor.RemoveUrlParameter(aUrl));
        }

        private static void AddTrackParaToColumns(MSeniorGolden aModel, List<string> aColumns, string aPCPara)
        {
            CheckModel(aModel, aPCPara, aColumns);
        }

        private static void EditUrls(MSeniorGolden aModel, List<string> aColumns, System.Func<string, URLEditResult> aEdit)
        {
            foreach (string _Column in aColumns)
            {
                if (!TrackUrlColumns.Contains(_Column))
                {
                    continue;
                }
                System.Reflection.PropertyInfo _Property = typeof(MSeniorGolden).GetProperty(_Column);
                URLEditResult _Edit = aEdit((string)_Property.GetValue(aModel));
                if (_Edit.Result)
                {
                    _Property.SetValue(aModel, _Edit.NewValue);
                }
            }
        }
    }
}

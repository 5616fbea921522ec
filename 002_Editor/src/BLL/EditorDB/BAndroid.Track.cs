using System;
using System.Collections.Generic;
using System.Linq;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Android: the entry BatchTrackPara calls (TrackURL, around BAndroid.BatchEdit's BatchComplexFun) and the row
    /// steps BAndroid.BatchEdit calls that no piece of this Android table holds: the checks (ValidateItem of
    /// BAndroid.EditAndValidate, kept to the asked columns), the address edit and the common word edit.
    /// </summary>
    public partial class BAndroid
    {
        private static readonly string[] UrlColumns = { nameof(MAndroid.AndroiddownloadUrl), nameof(MAndroid.AndroiddetailUrl) };
        private static readonly string[] TextColumns = { nameof(MAndroid.AppnameH1), nameof(MAndroid.PicImg), nameof(MAndroid.PackageNameH1), nameof(MAndroid.PackageVersionH1) };

        /// <summary>
        /// 跟踪地址编辑: the template's tracking address on the selected rows, in batches of TaskCount, in one transaction.
        /// </summary>
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            var _EditResult = new AdvEditResult() { TotalCount = UUIDs.Count };
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            try
            {
                string[] _UpdateColumns = new List<string>(aTemplate.URLModel.Coloums ?? new List<string>()) { nameof(MAndroid.LocalStatus), nameof(MAndroid.Tag), nameof(MAndroid.LastUpdateTime) }.ToArray();
                bool _TaskResult = true;
                int _TaskCurrentCount = 0;
                DateTime _UpdateTime = DateTime.Now;
                BAndroid _Worker = new BAndroid();
                foreach (List<long> _Batch in TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount))
                {
                    _Worker.BatchComplexFun(_Batch, aTemplate, aComm, _DBHelper, aKey, _TreeStatus, _EditResult, ref _TaskResult, _UpdateColumns, ref _TaskCurrentCount, UUIDs.Count, _UpdateTime);
                }
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return _EditResult;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;
            }
            catch (Exception e)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
            return _EditResult;
        }

        /// <summary>
        /// 校验: BAndroid.EditAndValidate's checks of the row, those of aColumns kept (all when none given); errors only.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MAndroid aItem, List<string> aColumns, bool aValidAll)
        {
            List<ValidResult> results = new List<ValidResult>();
            if (aItem == null)
            {
                return results;
            }
            ValidateItem(aKey, aItem, results, aValidAll);
            return results.Where(p => aColumns == null || aColumns.Count == 0 || aColumns.Contains(p.ColumnName)).ToList();
        }

        /// <summary>
        /// 跟踪地址编辑: the template's address (URLEditHelper) on each of its address columns; an empty
        /// address is left as it is. True when one changed.
        /// </summary>
        public static bool URLEditFun(MAndroid aModel, MConditionTemplate aTemplate)
        {
            return EditColumns(aModel, aTemplate.URLModel.Coloums, true, (v, url) =>
            {
                URLEditResult edit = url ? URLEditHelper.URLEditHttp(v, aTemplate) : new URLEditResult();
                return new WordEditResult() { Result = edit.Result && edit.NewValue != v, NewValue = edit.NewValue };
            });
        }

        /// <summary>
        /// 统一修改: each of aData's columns takes its common text. True when one changed.
        /// </summary>
        public static bool AdvEditEvent(MAndroid aModel, WordCommonEditModel aData)
        {
            return EditColumns(aModel, aData.Coloums, aData.IsSkipNull, (v, url) => url ? WordEditHelper.WordEditCommonHttp(v, aData.CommonString) : WordEditHelper.WordEditCommon(v, aData.CommonString));
        }

        private static bool EditColumns(MAndroid aModel, IEnumerable<string> aColumns, bool aSkipNull, Func<string, bool, WordEditResult> aEdit)
        {
            bool changed = false;
            foreach (string column in aColumns ?? Enumerable.Empty<string>())
            {
                bool isUrl = Array.IndexOf(UrlColumns, column) >= 0;
                if (!isUrl && Array.IndexOf(TextColumns, column) < 0)
                {
                    continue;
                }
                var property = typeof(MAndroid).GetProperty(column);
                string oldValue = (string)property.GetValue(aModel);
                if (aSkipNull && string.IsNullOrEmpty(oldValue))
                {
                    continue;
                }
                WordEditResult result = aEdit(oldValue, isUrl);
                if (result.Result)
                {
                    property.SetValue(aModel, result.NewValue);
                    changed = true;
                }
            }
            return changed;
        }
    }
}

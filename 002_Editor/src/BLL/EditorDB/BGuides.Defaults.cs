using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BGuides
    {
        /// <summary>
        /// Sets up a guide about to be added locally, as BShortGuides.SetAddDefaultBase does for a short guide.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefaultBase(DBKey aKey, MGuides aSource)
        {
            try
            {
                if (aSource != null)
                {
                    aSource.UUID = GuidFactory.GetGuid(aKey);
                    aSource.ID = 0;
                    aSource.ConflictsStatus = 0;
                    aSource.RepeatStatus = 0;
                    aSource.OnlineStatus = EOnlineStatus.None;
                    aSource.LocalStatus = string.Empty;
                    aSource.Tag = ETagType.Add;
                    aSource.TagBak = ETagType.Add;
                    aSource.Cause = string.Empty;
                    aSource.LastUpdateTime = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// The lock under which BGuides.URLEdit's parallel batches count their progress
        /// </summary>
        private static readonly object _TaskLocked = new object();

        /// <summary>
        /// One batch of BGuides.TrackURL: runs the template over the batch's guides through
        /// ConditionTemplateTaskState (BGuides.WordAndTemplateWorkers), on the caller's helper, transaction and tree status.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void TrackTask(TaskCommand aComm, DBHelper aDBHelper, TreeEditStatusFactory aTreeStatus, List<long> aUUIDs, MConditionTemplate aTemplate)
        {
            List<string> _UpdateColumns = new List<string>() { "Url11", "Url12", "Url13" };
            if (aTemplate.URLModel.Coloums != null)
            {
                _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
            }
            new ConditionTemplateTaskState()
            {
                aComm = aComm,
                aTemplate = aTemplate,
                _DBHelper = aDBHelper,
                aKey = aDBHelper.Key,
                _TreeStatus = aTreeStatus,
                _EditResult = new AdvEditResult(),
                _TaskResult = true,
                _UpdateColumns = _UpdateColumns,
                _TaskTotalCount = aUUIDs.Count,
                _UpdateTime = DateTime.Now
            }.ProcessTemplate(aUUIDs);
        }

        /// <summary>
        /// The common word edit of one guide (WordCommonState, BGuides.WordAndTemplateWorkers): each chosen text column
        /// goes through WordEditHelper.WordEditCommon; true when one of them changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ApplyWordEdits(MGuides aSource, WordCommonEditModel aModel)
        {
            bool _Result = false;
            foreach (string _Column in aModel.Coloums)
            {
                PropertyInfo _Property = typeof(MGuides).GetProperty(_Column);
                if (_Property == null || _Property.PropertyType != typeof(string))
                {
                    continue;
                }
                string _Value = (string)_Property.GetValue(aSource);
                if (aModel.IsSkipNull && string.IsNullOrEmpty(_Value))
                {
                    continue;
                }
                WordEditResult _Edit = WordEditHelper.WordEditCommon(_Value, aModel.CommonString);
                if (_Edit.Result == false)
                {
                    continue;
                }
                _Property.SetValue(aSource, _Edit.NewValue);
                _Result = true;
            }
            return _Result;
        }

        /// <summary>
        /// The local statuses that a guide edit (BGuides.EditTasks) drops before it files its own
        /// validation results: those the validation engine filed, as BGuides.WordAndTemplateWorkers's edits drop them.
        /// </summary>
        private sealed class ColumnPredicates
        {
            internal static readonly ColumnPredicates Instance = new ColumnPredicates();

            internal bool MatchColumn3(LocalStatusModel e) { return e.Source == "ENGINE"; }

            internal bool MatchColumn4(LocalStatusModel e) { return e.Source == "ENGINE"; }

            internal bool MatchColumn5(LocalStatusModel e) { return e.Source == "ENGINE"; }

            internal bool MatchColumn6(LocalStatusModel e) { return e.Source == "ENGINE"; }

            internal bool MatchColumn7(LocalStatusModel e) { return e.Source == "ENGINE"; }

            internal bool MatchColumn8(LocalStatusModel e) { return e.Source == "ENGINE"; }
        }

        private sealed partial class GuideComparer
        {
            /// <summary>
            /// Each guide's position in the list being sorted, by UUID
            /// </summary>
            public ConcurrentDictionary<long, int> dicpost;
        }
    }
}

using System;
using System.Collections.Generic;
using App.Logging;
using Editor.BLL.Factory;
using Editor.BLL.Validate.Template;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// What BSeniorHunter.BatchTasks's batch workers (BatchUpdateSynWord_4Task, BatchURLEdit_4Task) read and no piece holds:
    /// the job's state, held by an instance of the class (one a job), with `_CommonData` the job's input (the batch
    /// word edit or the tracking template); the row step of the word edit; and the column check they call.
    /// </summary>
    public partial class BSeniorHunter
    {
        /// <summary>The job's input, as the workers read it.</summary>
        private sealed class CommonData
        {
            public WordCommonEditModel BatchEdit;
            public MConditionTemplate Template;
        }

        private CommonData _CommonData = new CommonData();
        private TaskCommand _Comm;
        private DBKey _Key;
        private DBHelper _DBHelper;
        private GridIndexFactory _GridAgent;
        private TreeEditStatusFactory _TreeStatus;
        private List<string> _UpdateColumns;
        private DateTime _UpdateTime;
        private int _TaskTotalCount;
        private int _TaskCurrentCount;
        private bool _TaskResult = true;
        private AdvEditResult _EditResult = new AdvEditResult();

        /// <summary>The columns SeniorHunterValidate checks, in the model's names.</summary>
        private static readonly List<string> ValidColumns = new List<string> { "Title", "DescText", "ShowUrl", "TargetUrl", "H11" };

        /// <summary>
        /// 批量通用词编辑, one row: the common-word edit on each chosen text column (an address through the URL-aware
        /// edit); an empty column is skipped when asked. True when a column changed.
        /// </summary>
        private static bool SynWord_4EditWord(MSeniorHunter aSource, WordCommonEditModel aModel)
        {
            bool _Result = false;
            try
            {
                foreach (string _Column in aModel.Coloums)
                {
                    System.Reflection.PropertyInfo _Property = ValidColumns.Contains(_Column) ? typeof(MSeniorHunter).GetProperty(_Column) : null;
                    if (_Property == null)
                    {
                        continue;
                    }
                    string _Old = (string)_Property.GetValue(aSource);
                    if (aModel.IsSkipNull && string.IsNullOrEmpty(_Old))
                    {
                        continue;
                    }
                    WordEditResult _Edit = _Column.EndsWith("Url") ? WordEditHelper.WordEditCommonHttp(_Old, aModel.CommonString) : WordEditHelper.WordEditCommon(_Old, aModel.CommonString);
                    if (_Edit.Result)
                    {
                        _Property.SetValue(aSource, _Edit.NewValue);
                        _Result = true;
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
        /// Checks the named columns (all that SeniorHunterValidate checks when none are named) and returns the failing
        /// ones; a deleted or null row is not checked.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorHunter aItem, List<string> aColumns, bool aValidAll = true)
        {
            List<ValidResult> aResults = new List<ValidResult>();
            try
            {
                if (EditorConfig.IgnoreValidate == 1 || aItem == null || aItem.Tag == ETagType.Delete)
                {
                    return aResults;
                }
                foreach (string aColumn in (aColumns == null || aColumns.Count == 0) ? ValidColumns : aColumns)
                {
                    System.Reflection.PropertyInfo aProperty = ValidColumns.Contains(aColumn) ? typeof(MSeniorHunter).GetProperty(aColumn) : null;
                    if (aProperty == null)
                    {
                        continue;
                    }
                    ValidResult aResult = SeniorHunterValidate.Validate(aKey, aProperty.GetValue(aItem), aColumn);
                    if (aResult != null && aResult.IsError)
                    {
                        aResult.UUID = aItem.UUID;
                        aResult.ColumnName = aColumn;
                        aResults.Add(aResult);
                        if (!aValidAll)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return aResults;
        }
    }
}

using System;
using System.Collections.Generic;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Highlight: the state of BHighlight.BatchUpdateAsyncTaskSlip's logo-edit batch worker (LogoEditWorker.UpdateTaskBatch) and the row steps it
    /// calls that no piece holds (LogoEditFun, ToValid), as the iOS and Android pieces' image edits.
    /// </summary>
    public partial class BHighlight
    {
        /// <summary>
        /// The edit's shared state (read by the worker as State).
        /// </summary>
        private sealed class LogoEditState
        {
            public TaskCommand aComm;
            public DBKey aKey;
            public ImageEditModel aData;
            public DBHelper _DBHelper;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
            /// <summary>the stored errors of the edited columns (dropped before the new ones are added)</summary>
            public Predicate<LocalStatusModel> MatchesEditedColumn;
            /// <summary>the stored errors of the edited columns (dropped when the row has none now)</summary>
            public Predicate<LocalStatusModel> MatchesClearedColumn;
        }

        private sealed partial class LogoEditWorker
        {
            public LogoEditState State;
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public DateTime _UpdateTime;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }

        /// <summary>
        /// 图片编辑: the logo (LogoImg) takes aModel's image path when aModel names it. True when it changed.
        /// </summary>
        public static bool LogoEditFun(MHighlight aSource, ImageEditModel aModel)
        {
            bool result = false;
            foreach (string column in aModel.Coloums)
            {
                if (column == nameof(MHighlight.LogoImg) && aSource.LogoImg != aModel.ImagePath)
                {
                    aSource.LogoImg = aModel.ImagePath;
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// 验证数据: each asked column (the logo when none is asked) checked by HighlightValidate; with aValidAll false
        /// the first error ends the check.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MHighlight aItem, List<string> aColumns, bool aValidAll = true)
        {
            List<ValidResult> results = new List<ValidResult>();
            try
            {
                if (aItem == null || aItem.Tag == Editor.Domain.CommEnum.ETagType.Delete)
                {
                    return results;
                }
                if (aColumns == null || aColumns.Count == 0)
                {
                    aColumns = new List<string>() { nameof(MHighlight.LogoImg) };
                }
                foreach (string column in aColumns)
                {
                    var property = typeof(MHighlight).GetProperty(column);
                    ValidResult result = Editor.Bll.Validate.Template.HighlightValidate.Validate(aKey, property == null ? null : property.GetValue(aItem), column);
                    if (result.IsError)
                    {
                        result.ColumnName = column;
                        results.Add(result);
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
            return results;
        }
    }
}

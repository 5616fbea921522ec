using Editor.BLL.Validate.Template;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using System;
using System.Linq;
using System.Collections.Generic;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The column checks that BSeniorIndustryAdvancedStyle.Workers's workers call (ToValid, CheckNeedValid,
    /// CheckNeedValidUrl) and the task state of its UpdateColumnWorker, which no piece that builds holds; the
    /// first commit's ToValid stands in BSeniorIndustryAdvancedStyle.ListAndValid, written for columns the model lacks
    /// (HName, AllColumn).
    /// </summary>
    public partial class BSeniorIndustryAdvancedStyle
    {
        /// <summary>The columns SeniorIndustryAdvancedStyleValidate checks, in the model's names.</summary>
        private static readonly List<string> ValidColumns = new List<string> { "Title", "Desc", "ShowUrl", "VisitUrl", "PicImg", "TelPhone" };

        /// <summary>
        /// Checks the named columns (all that SeniorIndustryAdvancedStyleValidate checks when none are named)
        /// and returns the failing ones; a deleted or null row is not checked.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorIndustryAdvancedStyle aItem, List<string> aColumns, bool aValidAll)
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
                    if (!ValidColumns.Contains(aColumn))
                    {
                        continue;
                    }
                    object aValue = typeof(MSeniorIndustryAdvancedStyle).GetProperty(aColumn)?.GetValue(aItem);
                    ValidResult aResult = SeniorIndustryAdvancedStyleValidate.Validate(aKey, aValue, aColumn);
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
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return aResults;
        }

        /// <summary>
        /// A row needs the check when it is not deleted and at least one of the columns named is one that
        /// ToValid checks (all, when none are named).
        /// </summary>
        private static bool CheckNeedValid(MSeniorIndustryAdvancedStyle aItem, List<string> aColumns)
        {
            return aItem != null && aItem.Tag != ETagType.Delete && (aColumns == null || aColumns.Count == 0 || aColumns.Any(ValidColumns.Contains));
        }

        /// <summary>
        /// The same for the address check; the task parameter narrows nothing here, as in BSeniorCard.IsInRange.
        /// </summary>
        private static bool CheckNeedValidUrl(MSeniorIndustryAdvancedStyle aItem, List<string> aColumns, string aPara)
        {
            return CheckNeedValid(aItem, aColumns);
        }

        /// <summary>
        /// The task state that UpdateColumnWorker.Run reads: the column it writes (aColumn) and its value
        /// (aData), the error entry it sets for ValidColumn (_ErrorModel, none to clear it), the task,
        /// columns, tree agent and progress.
        /// </summary>
        private sealed partial class UpdateColumnWorker
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public TreeEditStatusFactory _TreeStatus;
            public SqlColumn[] _SelectColumns;
            public List<string> _UpdateColumns;
            public string aColumn;
            public string aData;
            public string ValidColumn;
            public LocalStatusModel _ErrorModel;
            public DateTime _UpdateTime;
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }
    }
}

using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The task state that BSeniorAndroidMultiSupremacy.20's batch workers (CopyExec, EditExecSingle,
    /// ReplaceExec) read through the instance, declared once here as their uses read it, and the word
    /// replace step WordReplaceFun that ReplaceExec calls and no piece holds.
    /// </summary>
    public partial class BSeniorAndroidMultiSupremacy
    {
        private bool _TaskResult = true;
        private int _TaskCurrentCount;
        private int _TaskTotalCount;

        /// <summary>
        /// Replaces the matches of aRegex with the replace text in each named column among the
        /// component's text and address columns (ValidColumns), as BSeniorHotspotGuide.9's
        /// WordReplaceFun; an address column through the URL-aware replace. True when a column changed.
        /// </summary>
        private static bool WordReplaceFun(MSeniorAndroidMultiSupremacy aSource, Regex aRegex, WordReplaceEditModel aModel)
        {
            bool _Result = false;
            foreach (string _Column in aModel.Coloums)
            {
                PropertyInfo _Property = typeof(MSeniorAndroidMultiSupremacy).GetProperty(_Column);
                if (!ValidColumns.Contains(_Column) || _Property == null)
                {
                    continue;
                }
                string _Old = (string)_Property.GetValue(aSource);
                WordEditResult _Edit = _Column.EndsWith("Url")
                    ? WordEditHelper.WordEditReplaceHttp(_Old, aModel.ReplaceString, aRegex)
                    : WordEditHelper.WordEditReplace(_Old, aModel.ReplaceString, aRegex);
                if (_Edit.Result)
                {
                    _Property.SetValue(aSource, _Edit.NewValue);
                    _Result = true;
                }
            }
            return _Result;
        }
    }
}

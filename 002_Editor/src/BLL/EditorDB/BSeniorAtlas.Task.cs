using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// What BSeniorAtlas.13 reads and no piece holds: the replace worker akl's state (its `gxl` inputs and its
    /// counters, in the form of .13's InsertEditState/InsertEditTask) and the row steps of its replace, insert and
    /// delete workers (CommonEdit, InsertEdit, DeleteEdit) on the named text and address columns, an address through
    /// the URL-aware edit; a word delete empties the column, as BSeniorArticleDetail.6's.
    /// </summary>
    public partial class BSeniorAtlas
    {
        private sealed partial class akl
        {
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public Regex _Regex;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;
            public ReplaceEditState gxl;
        }

        private sealed class ReplaceEditState
        {
            public TaskCommand aComm;
            public WordReplaceEditModel aData;
            public DBHelper _DBHelper;
            public DBKey aKey;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;
        }

        private static readonly List<string> WordEditColumns = new List<string> { "Title", "DescText", "ShowUrl", "TargetUrl" };

        private static bool CommonEdit(MSeniorAtlas aSource, Regex aRegex, WordReplaceEditModel aModel)
        {
            return EditWordColumns(aSource, aModel.Coloums, aModel.IsSkipNull, (c, v) =>
            {
                WordEditResult _R = c.EndsWith("Url") ? Editor.Domain.Common.WordEditHelper.WordEditReplaceHttp(v, aModel.ReplaceString, aRegex) : Editor.Domain.Common.WordEditHelper.WordEditReplace(v, aModel.ReplaceString, aRegex);
                return _R.Result ? _R.NewValue : null;
            });
        }

        private static bool InsertEdit(MSeniorAtlas aSource, WordInsertEditModel aModel)
        {
            return EditWordColumns(aSource, aModel.Coloums, aModel.IsSkipNull, (c, v) =>
            {
                WordEditResult _R = c.EndsWith("Url") ? Editor.Domain.Common.WordEditHelper.WordEditInsertHttp(v, aModel.InsertString, aModel.Post) : Editor.Domain.Common.WordEditHelper.WordEditInsert(v, aModel.InsertString, aModel.Post);
                return _R.Result ? _R.NewValue : null;
            });
        }

        private static bool DeleteEdit(MSeniorAtlas aSource, WordDeleteEditModel aModel)
        {
            return EditWordColumns(aSource, aModel.Coloums, false, (c, v) => string.Empty);
        }

        private static bool EditWordColumns(MSeniorAtlas aSource, List<string> aColumns, bool aSkipNull, Func<string, string, string> aEdit)
        {
            bool _Result = false;
            foreach (string _Column in aColumns ?? new List<string>())
            {
                PropertyInfo _Property = typeof(MSeniorAtlas).GetProperty(_Column);
                if (!WordEditColumns.Contains(_Column) || _Property == null)
                {
                    continue;
                }
                string _Old = (string)_Property.GetValue(aSource);
                if (aSkipNull && string.IsNullOrEmpty(_Old))
                {
                    continue;
                }
                string _New = aEdit(_Column, _Old);
                if (_New != null && _New != _Old)
                {
                    _Property.SetValue(aSource, _New);
                    _Result = true;
                }
            }
            return _Result;
        }
    }
}

using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Privonex.shenmaapi.Model;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// What BSeniorAndroidMulti.7 reads and no piece that builds declares: the data access `_dal` (the first commit
    /// declares it in BSeniorAndroidMulti.cs, out) and the sort of app-library links by slot
    /// (IndexFilters.Instance.CompareIndex), declared once here; the URL-edit worker bmz's state (.8 declares those
    /// of the other workers), and the row steps .8 and .9 call and no piece holds: URLEditFun (URLEditModel),
    /// ImageEditFun, the word replace (caller's name QSZFn3C6JtW kept), insert (IsEditTarget) and delete
    /// (IsDeleteWordTarget), each on the named text or address columns, an address through the URL-aware edit; and
    /// SetAddDefault (on .3's SetAddDefaultBase), whose first-commit copy is in BSeniorAndroidMulti.cs (out).
    /// </summary>
    public partial class BSeniorAndroidMulti
    {
        static ISeniorAndroidMulti _dal = Editor.BLL.Factory.DalFactory.EditorDB.SeniorAndroidMulti;

        private sealed partial class IndexFilters
        {
            internal static readonly IndexFilters Instance = new IndexFilters();

            internal int CompareIndex(AppLibRelation a, AppLibRelation b)
            {
                return a.index.CompareTo(b.index);
            }
        }
        private sealed partial class bmz
        {
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;
            public UrlEditState jpj;
        }

        private sealed class UrlEditState
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public URLEditModel aData;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;

            internal bool jph(LocalStatusModel status)
            {
                return aData.Coloums.Contains(status.ColumnName);
            }

            internal bool jpi(LocalStatusModel status)
            {
                return aData.Coloums.Contains(status.ColumnName);
            }
        }

        /// <summary>The text and address columns the word and URL edits work on.</summary>
        private static readonly List<string> EditTextColumns = new List<string> { "Title", "ShowUrl", "TargetUrl", "Appname1H1", "Appname2H1", "Appname3H1", "AndroiddownloadUrl1", "AndroiddownloadUrl2", "AndroiddownloadUrl3" };

        private static readonly List<string> ImageColumns = new List<string> { "Pic1Img", "Pic2Img", "Pic3Img" };

        private static bool IsAddress(string aColumn)
        {
            return aColumn.EndsWith("Url") || aColumn.StartsWith("AndroiddownloadUrl");
        }

        public static bool URLEditFun(MSeniorAndroidMulti aSource, URLEditModel aModel)
        {
            return EditColumns(aSource, aModel.Coloums, EditTextColumns, aModel.IsSkipNull, (c, v) =>
            {
                if (!IsAddress(c))
                {
                    return null;
                }
                URLEditResult _R = c == "ShowUrl" ? URLEditHelper.URLEdit(v, aModel) : URLEditHelper.URLEditHttp(v, aModel);
                return _R.Result ? _R.NewValue : null;
            });
        }

        public static bool ImageEditFun(MSeniorAndroidMulti aSource, ImageEditModel aModel)
        {
            return EditColumns(aSource, aModel.Coloums, ImageColumns, aModel.IsSkipNull, (c, v) => aModel.ImagePath);
        }

        private static bool QSZFn3C6JtW(MSeniorAndroidMulti aSource, Regex aRegex, WordReplaceEditModel aModel)
        {
            return EditColumns(aSource, aModel.Coloums, EditTextColumns, aModel.IsSkipNull, (c, v) =>
            {
                WordEditResult _R = IsAddress(c) ? Editor.Domain.Common.WordEditHelper.WordEditReplaceHttp(v, aModel.ReplaceString, aRegex) : Editor.Domain.Common.WordEditHelper.WordEditReplace(v, aModel.ReplaceString, aRegex);
                return _R.Result ? _R.NewValue : null;
            });
        }

        private static bool IsEditTarget(MSeniorAndroidMulti aSource, WordInsertEditModel aModel)
        {
            return EditColumns(aSource, aModel.Coloums, EditTextColumns, aModel.IsSkipNull, (c, v) =>
            {
                WordEditResult _R = IsAddress(c) ? Editor.Domain.Common.WordEditHelper.WordEditInsertHttp(v, aModel.InsertString, aModel.Post) : Editor.Domain.Common.WordEditHelper.WordEditInsert(v, aModel.InsertString, aModel.Post);
                return _R.Result ? _R.NewValue : null;
            });
        }

        /// <summary>Clears the named columns (a word delete empties the column, as BSeniorArticleDetail.6's).</summary>
        private static bool IsDeleteWordTarget(MSeniorAndroidMulti aSource, WordDeleteEditModel aModel)
        {
            return EditColumns(aSource, aModel.Coloums, EditTextColumns, false, (c, v) => string.Empty);
        }

        private static bool EditColumns(MSeniorAndroidMulti aSource, List<string> aColumns, List<string> aAllowed, bool aSkipNull, Func<string, string, string> aEdit)
        {
            bool _Result = false;
            foreach (string _Column in aColumns ?? new List<string>())
            {
                PropertyInfo _Property = typeof(MSeniorAndroidMulti).GetProperty(_Column);
                if (!aAllowed.Contains(_Column) || _Property == null)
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
        public static void SetAddDefault(DBKey aKey, MSeniorAndroidMulti aSource)
        {
            if (aSource != null)
            {
                SetAddDefaultBase(aKey, aSource);
            }
        }
    }
}

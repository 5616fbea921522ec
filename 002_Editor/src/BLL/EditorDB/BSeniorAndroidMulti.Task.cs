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
    /// What BSeniorAndroidMulti.AppLibTasks reads and no piece that builds declares: the sort of app-library links by slot
    /// (IndexFilters.Instance.CompareIndex), declared once here; the URL-edit worker UrlEditWorker's state (.EditWorkers declares those
    /// of the other workers), and the row steps .EditWorkers and .WordEditWorkers call and no piece holds: URLEditFun (URLEditModel),
    /// ImageEditFun, the word replace (IsReplaceWordTarget), insert (IsEditTarget) and delete
    /// (IsDeleteWordTarget), each on the named text or address columns, an address through the URL-aware edit.
    /// </summary>
    public partial class BSeniorAndroidMulti
    {
        private sealed partial class IndexFilters
        {
            internal static readonly IndexFilters Instance = new IndexFilters();

            internal int CompareIndex(AppLibRelation a, AppLibRelation b)
            {
                return a.index.CompareTo(b.index);
            }
        }
        private sealed partial class UrlEditWorker
        {
            public bool _TaskResult;
            public List<string> _UpdateColumns;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
            public DateTime _UpdateTime;
            public UrlEditState State;
        }

        private sealed class UrlEditState
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public URLEditModel aData;
            public DBKey aKey;
            public TreeEditStatusFactory _TreeStatus;
            public AdvEditResult _EditResult;

            internal bool MatchesEditedColumn(LocalStatusModel status)
            {
                return aData.Coloums.Contains(status.ColumnName);
            }

            internal bool MatchesClearedColumn(LocalStatusModel status)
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

        private static bool IsReplaceWordTarget(MSeniorAndroidMulti aSource, Regex aRegex, WordReplaceEditModel aModel)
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

        /// <summary>Clears the named columns (a word delete empties the column, as BSeniorArticleDetail.WordInsertDelete's).</summary>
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
        /// <summary>
        /// The one-row read by UUID on a given connection and the reader hand-over on a built command, which
        /// BSeniorAndroidMulti.cs calls and no piece holds; in the form of BSeniorAndroidMultiSupremacy.cs's.
        /// </summary>
        public static MSeniorAndroidMulti GetByIndex(System.Data.Common.DbConnection aConn, long aUUID, params Editor.Domain.SQL.Model.SqlColumn[] aColumns)
        {
            try
            {
                List<Editor.Domain.SQL.Model.SqlWhere> aWheres = new List<Editor.Domain.SQL.Model.SqlWhere> { _dal.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "UUID", aUUID) };
                using (System.Data.Common.DbCommand tCommand = _dal.GetSelectCommand(aConn, aWheres, null, null, aColumns))
                using (System.Data.Common.DbDataReader aReader = _dal.ExecuteReader(tCommand))
                {
                    if (aReader != null && aReader.Read())
                    {
                        MSeniorAndroidMulti tModel = new MSeniorAndroidMulti();
                        ReaderToModel(aReader, tModel, aColumns);
                        return tModel;
                    }
                }
                return null;
            }
            catch (Exception tErr)
            {
                App.Logging.LogContext.GetLogger().Print.Error(tErr);
                return null;
            }
        }

        public static void GetDataReader(System.Data.Common.DbCommand _Comm, Editor.Domain.SQL.Model.IDbDataReaderCallBack aCallback)
        {
            try
            {
                using (System.Data.Common.DbDataReader tReader = _dal.ExecuteReader(_Comm))
                {
                    if (tReader != null)
                    {
                        aCallback.Invoke(tReader);
                    }
                }
            }
            catch (Exception tErr)
            {
                App.Logging.LogContext.GetLogger().Print.Error(tErr);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using App.Logging;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The URL edit of one short guide and the column filters of the LocalStatus merges, which BShortGuides.CopyUrlEditContexts's
    /// UrlEditContext and .WordContexts's contexts call and no piece holds; as BGuides.UrlEdit's URLEditFun, over the sixteen link
    /// addresses (Url11..Url44).
    /// </summary>
    public partial class BShortGuides
    {
        /// <summary>
        /// URL填充模式: aModel's edit on each of its columns (Coloums); true when a link address changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool URLEditFun(MShortGuides aSource, URLEditModel aModel)
        {
            bool tIsUpdate = false;
            try
            {
                foreach (string tColumn in aModel.Coloums)
                {
                    URLEditResult tResult;
                    switch (tColumn)
                    {
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url11:
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url11)) break;
                            tResult = URLEditHelper.URLEditHttp(aSource.Url11, aModel);
                            if (!tResult.Result) break;
                            aSource.Url11 = tResult.NewValue; tIsUpdate = true;
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url12:
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url12)) break;
                            tResult = URLEditHelper.URLEditHttp(aSource.Url12, aModel);
                            if (!tResult.Result) break;
                            aSource.Url12 = tResult.NewValue; tIsUpdate = true;
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url13:
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url13)) break;
                            tResult = URLEditHelper.URLEditHttp(aSource.Url13, aModel);
                            if (!tResult.Result) break;
                            aSource.Url13 = tResult.NewValue; tIsUpdate = true;
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url14:
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url14)) break;
                            tResult = URLEditHelper.URLEditHttp(aSource.Url14, aModel);
                            if (!tResult.Result) break;
                            aSource.Url14 = tResult.NewValue; tIsUpdate = true;
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url21:
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url21)) break;
                            tResult = URLEditHelper.URLEditHttp(aSource.Url21, aModel);
                            if (!tResult.Result) break;
                            aSource.Url21 = tResult.NewValue; tIsUpdate = true;
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url22:
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url22)) break;
                            tResult = URLEditHelper.URLEditHttp(aSource.Url22, aModel);
                            if (!tResult.Result) break;
                            aSource.Url22 = tResult.NewValue; tIsUpdate = true;
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url23:
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url23)) break;
                            tResult = URLEditHelper.URLEditHttp(aSource.Url23, aModel);
                            if (!tResult.Result) break;
                            aSource.Url23 = tResult.NewValue; tIsUpdate = true;
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url24:
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url24)) break;
                            tResult = URLEditHelper.URLEditHttp(aSource.Url24, aModel);
                            if (!tResult.Result) break;
                            aSource.Url24 = tResult.NewValue; tIsUpdate = true;
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url31:
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url31)) break;
                            tResult = URLEditHelper.URLEditHttp(aSource.Url31, aModel);
                            if (!tResult.Result) break;
                            aSource.Url31 = tResult.NewValue; tIsUpdate = true;
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url32:
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url32)) break;
                            tResult = URLEditHelper.URLEditHttp(aSource.Url32, aModel);
                            if (!tResult.Result) break;
                            aSource.Url32 = tResult.NewValue; tIsUpdate = true;
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url33:
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url33)) break;
                            tResult = URLEditHelper.URLEditHttp(aSource.Url33, aModel);
                            if (!tResult.Result) break;
                            aSource.Url33 = tResult.NewValue; tIsUpdate = true;
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url34:
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url34)) break;
                            tResult = URLEditHelper.URLEditHttp(aSource.Url34, aModel);
                            if (!tResult.Result) break;
                            aSource.Url34 = tResult.NewValue; tIsUpdate = true;
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url41:
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url41)) break;
                            tResult = URLEditHelper.URLEditHttp(aSource.Url41, aModel);
                            if (!tResult.Result) break;
                            aSource.Url41 = tResult.NewValue; tIsUpdate = true;
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url42:
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url42)) break;
                            tResult = URLEditHelper.URLEditHttp(aSource.Url42, aModel);
                            if (!tResult.Result) break;
                            aSource.Url42 = tResult.NewValue; tIsUpdate = true;
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url43:
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url43)) break;
                            tResult = URLEditHelper.URLEditHttp(aSource.Url43, aModel);
                            if (!tResult.Result) break;
                            aSource.Url43 = tResult.NewValue; tIsUpdate = true;
                            break;
                        case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url44:
                            if (aModel.IsSkipNull && string.IsNullOrEmpty(aSource.Url44)) break;
                            tResult = URLEditHelper.URLEditHttp(aSource.Url44, aModel);
                            if (!tResult.Result) break;
                            aSource.Url44 = tResult.NewValue; tIsUpdate = true;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return tIsUpdate;
        }

        /// <summary>
        /// The predicates that the LocalStatus merges pass to RemoveAll: an entry of an edited link address goes.
        /// </summary>
        private sealed class ColumnFilterCache
        {
            public static readonly ColumnFilterCache Instance = new ColumnFilterCache();

            // ToValid (BShortGuides.QueriesAndValidation) files its result under UUID, so an entry there goes with the edited columns'.
            private static readonly HashSet<string> UrlColumns = new HashSet<string> { Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, Editor.Domain.EditorDB.TableColumn.CShortGuides.Url11, Editor.Domain.EditorDB.TableColumn.CShortGuides.Url12, Editor.Domain.EditorDB.TableColumn.CShortGuides.Url13, Editor.Domain.EditorDB.TableColumn.CShortGuides.Url14, Editor.Domain.EditorDB.TableColumn.CShortGuides.Url21, Editor.Domain.EditorDB.TableColumn.CShortGuides.Url22, Editor.Domain.EditorDB.TableColumn.CShortGuides.Url23, Editor.Domain.EditorDB.TableColumn.CShortGuides.Url24, Editor.Domain.EditorDB.TableColumn.CShortGuides.Url31, Editor.Domain.EditorDB.TableColumn.CShortGuides.Url32, Editor.Domain.EditorDB.TableColumn.CShortGuides.Url33, Editor.Domain.EditorDB.TableColumn.CShortGuides.Url34, Editor.Domain.EditorDB.TableColumn.CShortGuides.Url41, Editor.Domain.EditorDB.TableColumn.CShortGuides.Url42, Editor.Domain.EditorDB.TableColumn.CShortGuides.Url43, Editor.Domain.EditorDB.TableColumn.CShortGuides.Url44 };

            public bool MatchColumnName5(LocalStatusModel aItem) { return UrlColumns.Contains(aItem.ColumnName); }

            public bool MatchColumnName6(LocalStatusModel aItem) { return UrlColumns.Contains(aItem.ColumnName); }

            private static readonly HashSet<string> ContentColumns = new HashSet<string>(UrlColumns) { Editor.Domain.EditorDB.TableColumn.CShortGuides.Title1, Editor.Domain.EditorDB.TableColumn.CShortGuides.Title2, Editor.Domain.EditorDB.TableColumn.CShortGuides.Title3, Editor.Domain.EditorDB.TableColumn.CShortGuides.Title4, Editor.Domain.EditorDB.TableColumn.CShortGuides.Text11, Editor.Domain.EditorDB.TableColumn.CShortGuides.Text12, Editor.Domain.EditorDB.TableColumn.CShortGuides.Text13, Editor.Domain.EditorDB.TableColumn.CShortGuides.Text14, Editor.Domain.EditorDB.TableColumn.CShortGuides.Text21, Editor.Domain.EditorDB.TableColumn.CShortGuides.Text22, Editor.Domain.EditorDB.TableColumn.CShortGuides.Text23, Editor.Domain.EditorDB.TableColumn.CShortGuides.Text24, Editor.Domain.EditorDB.TableColumn.CShortGuides.Text31, Editor.Domain.EditorDB.TableColumn.CShortGuides.Text32, Editor.Domain.EditorDB.TableColumn.CShortGuides.Text33, Editor.Domain.EditorDB.TableColumn.CShortGuides.Text34, Editor.Domain.EditorDB.TableColumn.CShortGuides.Text41, Editor.Domain.EditorDB.TableColumn.CShortGuides.Text42, Editor.Domain.EditorDB.TableColumn.CShortGuides.Text43, Editor.Domain.EditorDB.TableColumn.CShortGuides.Text44 };

            // the word edits (.WordContexts) touch titles, texts and link addresses
            public bool MatchColumnName7(LocalStatusModel aItem) { return ContentColumns.Contains(aItem.ColumnName); }

            public bool MatchColumnName8(LocalStatusModel aItem) { return ContentColumns.Contains(aItem.ColumnName); }

            public bool MatchColumnName9(LocalStatusModel aItem) { return ContentColumns.Contains(aItem.ColumnName); }

            public bool MatchColumnName10(LocalStatusModel aItem) { return ContentColumns.Contains(aItem.ColumnName); }

            public bool MatchColumnName11(LocalStatusModel aItem) { return ContentColumns.Contains(aItem.ColumnName); }

            public bool MatchColumnName12(LocalStatusModel aItem) { return ContentColumns.Contains(aItem.ColumnName); }

            // the tracking-URL edits (.UpdateContexts) touch the link addresses
            public bool MatchColumnName13(LocalStatusModel aItem) { return UrlColumns.Contains(aItem.ColumnName); }

            public bool MatchColumnName14(LocalStatusModel aItem) { return UrlColumns.Contains(aItem.ColumnName); }

            public bool MatchColumnName15(LocalStatusModel aItem) { return UrlColumns.Contains(aItem.ColumnName); }

            public bool MatchColumnName16(LocalStatusModel aItem) { return UrlColumns.Contains(aItem.ColumnName); }
        }
    }
}

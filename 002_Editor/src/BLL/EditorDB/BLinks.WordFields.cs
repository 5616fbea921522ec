using System;
using System.Collections.Generic;
using App.Logging;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The row edits that BLinks.Word's insert and delete workers call and no piece holds, written as BLinks.WordReplaceInsert's
    /// ReplaceWordInLinks (the same columns) and the PC sublinks' InsertWordIntoFields / ClearColumnValues.
    /// </summary>
    public partial class BLinks
    {
        /// <summary>Inserts aData.InsertString into each chosen column; true when a field changed.</summary>
        private static bool InsertWordInLinks(MLinks aModel, WordInsertEditModel aData)
        {
            bool _IsHit = false;
            try
            {
                foreach (var aColumn in aData.Coloums)
                {
                    switch (aColumn)
                    {
                        case "Dece1":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Dece1)) continue;
                            var _ResultDece1 = WordEditHelper.WordEditInsert(aModel.Dece1, aData.InsertString, aData.Post);
                            if (_ResultDece1.Result) { aModel.Dece1 = _ResultDece1.NewValue; _IsHit = true; }
                            break;
                        case "Dece2":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Dece2)) continue;
                            var _ResultDece2 = WordEditHelper.WordEditInsert(aModel.Dece2, aData.InsertString, aData.Post);
                            if (_ResultDece2.Result) { aModel.Dece2 = _ResultDece2.NewValue; _IsHit = true; }
                            break;
                        case "Dece3":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Dece3)) continue;
                            var _ResultDece3 = WordEditHelper.WordEditInsert(aModel.Dece3, aData.InsertString, aData.Post);
                            if (_ResultDece3.Result) { aModel.Dece3 = _ResultDece3.NewValue; _IsHit = true; }
                            break;
                        case "Dece4":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Dece4)) continue;
                            var _ResultDece4 = WordEditHelper.WordEditInsert(aModel.Dece4, aData.InsertString, aData.Post);
                            if (_ResultDece4.Result) { aModel.Dece4 = _ResultDece4.NewValue; _IsHit = true; }
                            break;
                        case "Dece5":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Dece5)) continue;
                            var _ResultDece5 = WordEditHelper.WordEditInsert(aModel.Dece5, aData.InsertString, aData.Post);
                            if (_ResultDece5.Result) { aModel.Dece5 = _ResultDece5.NewValue; _IsHit = true; }
                            break;
                        case "Dece6":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Dece6)) continue;
                            var _ResultDece6 = WordEditHelper.WordEditInsert(aModel.Dece6, aData.InsertString, aData.Post);
                            if (_ResultDece6.Result) { aModel.Dece6 = _ResultDece6.NewValue; _IsHit = true; }
                            break;
                        case "Dece7":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Dece7)) continue;
                            var _ResultDece7 = WordEditHelper.WordEditInsert(aModel.Dece7, aData.InsertString, aData.Post);
                            if (_ResultDece7.Result) { aModel.Dece7 = _ResultDece7.NewValue; _IsHit = true; }
                            break;
                        case "Dece8":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Dece8)) continue;
                            var _ResultDece8 = WordEditHelper.WordEditInsert(aModel.Dece8, aData.InsertString, aData.Post);
                            if (_ResultDece8.Result) { aModel.Dece8 = _ResultDece8.NewValue; _IsHit = true; }
                            break;
                        case "Dece9":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Dece9)) continue;
                            var _ResultDece9 = WordEditHelper.WordEditInsert(aModel.Dece9, aData.InsertString, aData.Post);
                            if (_ResultDece9.Result) { aModel.Dece9 = _ResultDece9.NewValue; _IsHit = true; }
                            break;
                        case "Dece10":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Dece10)) continue;
                            var _ResultDece10 = WordEditHelper.WordEditInsert(aModel.Dece10, aData.InsertString, aData.Post);
                            if (_ResultDece10.Result) { aModel.Dece10 = _ResultDece10.NewValue; _IsHit = true; }
                            break;
                        case "Text1":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Text1)) continue;
                            var _ResultText1 = WordEditHelper.WordEditInsert(aModel.Text1, aData.InsertString, aData.Post);
                            if (_ResultText1.Result) { aModel.Text1 = _ResultText1.NewValue; _IsHit = true; }
                            break;
                        case "Text2":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Text2)) continue;
                            var _ResultText2 = WordEditHelper.WordEditInsert(aModel.Text2, aData.InsertString, aData.Post);
                            if (_ResultText2.Result) { aModel.Text2 = _ResultText2.NewValue; _IsHit = true; }
                            break;
                        case "Text3":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Text3)) continue;
                            var _ResultText3 = WordEditHelper.WordEditInsert(aModel.Text3, aData.InsertString, aData.Post);
                            if (_ResultText3.Result) { aModel.Text3 = _ResultText3.NewValue; _IsHit = true; }
                            break;
                        case "Text4":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Text4)) continue;
                            var _ResultText4 = WordEditHelper.WordEditInsert(aModel.Text4, aData.InsertString, aData.Post);
                            if (_ResultText4.Result) { aModel.Text4 = _ResultText4.NewValue; _IsHit = true; }
                            break;
                        case "Text5":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Text5)) continue;
                            var _ResultText5 = WordEditHelper.WordEditInsert(aModel.Text5, aData.InsertString, aData.Post);
                            if (_ResultText5.Result) { aModel.Text5 = _ResultText5.NewValue; _IsHit = true; }
                            break;
                        case "Text6":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Text6)) continue;
                            var _ResultText6 = WordEditHelper.WordEditInsert(aModel.Text6, aData.InsertString, aData.Post);
                            if (_ResultText6.Result) { aModel.Text6 = _ResultText6.NewValue; _IsHit = true; }
                            break;
                        case "Text7":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Text7)) continue;
                            var _ResultText7 = WordEditHelper.WordEditInsert(aModel.Text7, aData.InsertString, aData.Post);
                            if (_ResultText7.Result) { aModel.Text7 = _ResultText7.NewValue; _IsHit = true; }
                            break;
                        case "Text8":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Text8)) continue;
                            var _ResultText8 = WordEditHelper.WordEditInsert(aModel.Text8, aData.InsertString, aData.Post);
                            if (_ResultText8.Result) { aModel.Text8 = _ResultText8.NewValue; _IsHit = true; }
                            break;
                        case "Text9":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Text9)) continue;
                            var _ResultText9 = WordEditHelper.WordEditInsert(aModel.Text9, aData.InsertString, aData.Post);
                            if (_ResultText9.Result) { aModel.Text9 = _ResultText9.NewValue; _IsHit = true; }
                            break;
                        case "Text10":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Text10)) continue;
                            var _ResultText10 = WordEditHelper.WordEditInsert(aModel.Text10, aData.InsertString, aData.Post);
                            if (_ResultText10.Result) { aModel.Text10 = _ResultText10.NewValue; _IsHit = true; }
                            break;
                        case "Url1":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Url1)) continue;
                            var _ResultUrl1 = WordEditHelper.WordEditInsertHttp(aModel.Url1, aData.InsertString, aData.Post);
                            if (_ResultUrl1.Result) { aModel.Url1 = _ResultUrl1.NewValue; _IsHit = true; }
                            break;
                        case "Url2":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Url2)) continue;
                            var _ResultUrl2 = WordEditHelper.WordEditInsertHttp(aModel.Url2, aData.InsertString, aData.Post);
                            if (_ResultUrl2.Result) { aModel.Url2 = _ResultUrl2.NewValue; _IsHit = true; }
                            break;
                        case "Url3":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Url3)) continue;
                            var _ResultUrl3 = WordEditHelper.WordEditInsertHttp(aModel.Url3, aData.InsertString, aData.Post);
                            if (_ResultUrl3.Result) { aModel.Url3 = _ResultUrl3.NewValue; _IsHit = true; }
                            break;
                        case "Url4":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Url4)) continue;
                            var _ResultUrl4 = WordEditHelper.WordEditInsertHttp(aModel.Url4, aData.InsertString, aData.Post);
                            if (_ResultUrl4.Result) { aModel.Url4 = _ResultUrl4.NewValue; _IsHit = true; }
                            break;
                        case "Url5":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Url5)) continue;
                            var _ResultUrl5 = WordEditHelper.WordEditInsertHttp(aModel.Url5, aData.InsertString, aData.Post);
                            if (_ResultUrl5.Result) { aModel.Url5 = _ResultUrl5.NewValue; _IsHit = true; }
                            break;
                        case "Url6":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Url6)) continue;
                            var _ResultUrl6 = WordEditHelper.WordEditInsertHttp(aModel.Url6, aData.InsertString, aData.Post);
                            if (_ResultUrl6.Result) { aModel.Url6 = _ResultUrl6.NewValue; _IsHit = true; }
                            break;
                        case "Url7":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Url7)) continue;
                            var _ResultUrl7 = WordEditHelper.WordEditInsertHttp(aModel.Url7, aData.InsertString, aData.Post);
                            if (_ResultUrl7.Result) { aModel.Url7 = _ResultUrl7.NewValue; _IsHit = true; }
                            break;
                        case "Url8":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Url8)) continue;
                            var _ResultUrl8 = WordEditHelper.WordEditInsertHttp(aModel.Url8, aData.InsertString, aData.Post);
                            if (_ResultUrl8.Result) { aModel.Url8 = _ResultUrl8.NewValue; _IsHit = true; }
                            break;
                        case "Url9":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Url9)) continue;
                            var _ResultUrl9 = WordEditHelper.WordEditInsertHttp(aModel.Url9, aData.InsertString, aData.Post);
                            if (_ResultUrl9.Result) { aModel.Url9 = _ResultUrl9.NewValue; _IsHit = true; }
                            break;
                        case "Url10":
                            if (aData.IsSkipNull && string.IsNullOrEmpty(aModel.Url10)) continue;
                            var _ResultUrl10 = WordEditHelper.WordEditInsertHttp(aModel.Url10, aData.InsertString, aData.Post);
                            if (_ResultUrl10.Result) { aModel.Url10 = _ResultUrl10.NewValue; _IsHit = true; }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return _IsHit;
        }

        /// <summary>Empties each chosen column that holds a value; true when a field changed.</summary>
        private static bool DeleteWordInLinks(MLinks aModel, WordDeleteEditModel aData)
        {
            bool _IsHit = false;
            try
            {
                foreach (var aColumn in aData.Coloums)
                {
                    switch (aColumn)
                    {
                        case "Dece1":
                            if (!string.IsNullOrEmpty(aModel.Dece1)) { aModel.Dece1 = ""; _IsHit = true; }
                            break;
                        case "Dece2":
                            if (!string.IsNullOrEmpty(aModel.Dece2)) { aModel.Dece2 = ""; _IsHit = true; }
                            break;
                        case "Dece3":
                            if (!string.IsNullOrEmpty(aModel.Dece3)) { aModel.Dece3 = ""; _IsHit = true; }
                            break;
                        case "Dece4":
                            if (!string.IsNullOrEmpty(aModel.Dece4)) { aModel.Dece4 = ""; _IsHit = true; }
                            break;
                        case "Dece5":
                            if (!string.IsNullOrEmpty(aModel.Dece5)) { aModel.Dece5 = ""; _IsHit = true; }
                            break;
                        case "Dece6":
                            if (!string.IsNullOrEmpty(aModel.Dece6)) { aModel.Dece6 = ""; _IsHit = true; }
                            break;
                        case "Dece7":
                            if (!string.IsNullOrEmpty(aModel.Dece7)) { aModel.Dece7 = ""; _IsHit = true; }
                            break;
                        case "Dece8":
                            if (!string.IsNullOrEmpty(aModel.Dece8)) { aModel.Dece8 = ""; _IsHit = true; }
                            break;
                        case "Dece9":
                            if (!string.IsNullOrEmpty(aModel.Dece9)) { aModel.Dece9 = ""; _IsHit = true; }
                            break;
                        case "Dece10":
                            if (!string.IsNullOrEmpty(aModel.Dece10)) { aModel.Dece10 = ""; _IsHit = true; }
                            break;
                        case "Text1":
                            if (!string.IsNullOrEmpty(aModel.Text1)) { aModel.Text1 = ""; _IsHit = true; }
                            break;
                        case "Text2":
                            if (!string.IsNullOrEmpty(aModel.Text2)) { aModel.Text2 = ""; _IsHit = true; }
                            break;
                        case "Text3":
                            if (!string.IsNullOrEmpty(aModel.Text3)) { aModel.Text3 = ""; _IsHit = true; }
                            break;
                        case "Text4":
                            if (!string.IsNullOrEmpty(aModel.Text4)) { aModel.Text4 = ""; _IsHit = true; }
                            break;
                        case "Text5":
                            if (!string.IsNullOrEmpty(aModel.Text5)) { aModel.Text5 = ""; _IsHit = true; }
                            break;
                        case "Text6":
                            if (!string.IsNullOrEmpty(aModel.Text6)) { aModel.Text6 = ""; _IsHit = true; }
                            break;
                        case "Text7":
                            if (!string.IsNullOrEmpty(aModel.Text7)) { aModel.Text7 = ""; _IsHit = true; }
                            break;
                        case "Text8":
                            if (!string.IsNullOrEmpty(aModel.Text8)) { aModel.Text8 = ""; _IsHit = true; }
                            break;
                        case "Text9":
                            if (!string.IsNullOrEmpty(aModel.Text9)) { aModel.Text9 = ""; _IsHit = true; }
                            break;
                        case "Text10":
                            if (!string.IsNullOrEmpty(aModel.Text10)) { aModel.Text10 = ""; _IsHit = true; }
                            break;
                        case "Url1":
                            if (!string.IsNullOrEmpty(aModel.Url1)) { aModel.Url1 = ""; _IsHit = true; }
                            break;
                        case "Url2":
                            if (!string.IsNullOrEmpty(aModel.Url2)) { aModel.Url2 = ""; _IsHit = true; }
                            break;
                        case "Url3":
                            if (!string.IsNullOrEmpty(aModel.Url3)) { aModel.Url3 = ""; _IsHit = true; }
                            break;
                        case "Url4":
                            if (!string.IsNullOrEmpty(aModel.Url4)) { aModel.Url4 = ""; _IsHit = true; }
                            break;
                        case "Url5":
                            if (!string.IsNullOrEmpty(aModel.Url5)) { aModel.Url5 = ""; _IsHit = true; }
                            break;
                        case "Url6":
                            if (!string.IsNullOrEmpty(aModel.Url6)) { aModel.Url6 = ""; _IsHit = true; }
                            break;
                        case "Url7":
                            if (!string.IsNullOrEmpty(aModel.Url7)) { aModel.Url7 = ""; _IsHit = true; }
                            break;
                        case "Url8":
                            if (!string.IsNullOrEmpty(aModel.Url8)) { aModel.Url8 = ""; _IsHit = true; }
                            break;
                        case "Url9":
                            if (!string.IsNullOrEmpty(aModel.Url9)) { aModel.Url9 = ""; _IsHit = true; }
                            break;
                        case "Url10":
                            if (!string.IsNullOrEmpty(aModel.Url10)) { aModel.Url10 = ""; _IsHit = true; }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return _IsHit;
        }
    }
}

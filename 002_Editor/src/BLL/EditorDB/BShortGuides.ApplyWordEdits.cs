/*
 * Applies one bulk text edit, described by cModel, to a chosen set of string fields on a single
 * MShortGuides item, changing the item in place. Each column name in cModel.Coloums is matched to
 * one property. That property's current value goes through a WordEditHelper routine together with
 * cModel.CommonString, and the property is overwritten only when the helper reports success. Title
 * and Text fields use WordEditCommon, while Url fields use WordEditCommonHttp. The boolean result
 * tells the caller whether at least one property actually changed, so it can decide whether the
 * item needs saving.
 */
using System;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.Common;
using Pro.Common;
using App.Logging;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
	public partial class BShortGuides
	{
		/// <summary>
		/// Returns true as soon as any listed column has been rewritten, even if a later column
		/// fails or an exception stops the loop, because assignments already made stay on mItem. An
		/// empty column list leaves the item untouched and returns false.
		/// </summary>
		private static bool ApplyWordEdits(MShortGuides mItem, WordCommonEditModel cModel)
		{
			// Starts false and is only ever set to true, so one successful edit is enough to make
			// the whole call report a change.
			bool boolResult = false;
			// Any exception here, from the helpers or from a null Coloums list, is logged and
			// swallowed. The caller therefore sees only the flag, never the error, and the item
			// may be left partly edited.
			try
			{
				// Columns are processed in list order, and each one is independent of the others.
				// A name listed twice is edited twice: the second pass sees the value already
				// produced by the first. For example, an edit that appends text would append it
				// twice.
				foreach (var item in cModel.Coloums)
				{
					// Matching is an exact, case-sensitive comparison against the property names.
					// Names such as "title1" or "Title5" match no case and fall through to the
					// default branch.
					switch (item)
					{
						// Every case below repeats the same four steps for its own property: an
						// optional skip of empty values, the helper call, a check of its Result,
						// and write-back of NewValue.
						case "Title1":
							// With IsSkipNull set, both a null and an empty "" value are left
							// alone and do not affect the result. Without it, the raw value, even
							// null, is handed to the helper. `continue` here advances the foreach
							// to the next column name.
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Title1) == true) continue;
							// The helper receives the current value and the shared edit
							// description; the same CommonString is applied to every selected
							// column.
							WordEditResult word1 = WordEditHelper.WordEditCommon(mItem.Title1, cModel.CommonString);
							// A false Result means the helper made no change for this value. The
							// property keeps its old content and the flag is not raised, so a
							// column whose text doesn't match the edit leaves the item unchanged.
							if (word1.Result == false) continue;
							// The flag is raised before the assignment. That is harmless here
							// because the next line is a plain property write.
							boolResult = true;
							// Only NewValue is taken from the helper result; nothing else from
							// WordEditResult is used.
							mItem.Title1 = word1.NewValue;
							// `break` leaves only the switch. Since nothing follows the switch
							// inside the loop, this behaves the same as the `continue` statements
							// above.
							break;
						case "Title2":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Title2) == true) continue;
							WordEditResult word2 = WordEditHelper.WordEditCommon(mItem.Title2, cModel.CommonString);
							if (word2.Result == false) continue;
							boolResult = true;
							mItem.Title2 = word2.NewValue;
							break;
						case "Title3":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Title3) == true) continue;
							WordEditResult word3 = WordEditHelper.WordEditCommon(mItem.Title3, cModel.CommonString);
							if (word3.Result == false) continue;
							boolResult = true;
							mItem.Title3 = word3.NewValue;
							break;
						case "Title4":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Title4) == true) continue;
							WordEditResult word4 = WordEditHelper.WordEditCommon(mItem.Title4, cModel.CommonString);
							if (word4.Result == false) continue;
							boolResult = true;
							mItem.Title4 = word4.NewValue;
							break;
						// The sixteen Text fields are numbered in two digits, 11–14, 21–24, 31–34
						// and 41–44. They take the same non-Http helper as the Title fields.
						case "Text11":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Text11) == true) continue;
							WordEditResult word5 = WordEditHelper.WordEditCommon(mItem.Text11, cModel.CommonString);
							if (word5.Result == false) continue;
							boolResult = true;
							mItem.Text11 = word5.NewValue;
							break;
						case "Text12":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Text12) == true) continue;
							WordEditResult word6 = WordEditHelper.WordEditCommon(mItem.Text12, cModel.CommonString);
							if (word6.Result == false) continue;
							boolResult = true;
							mItem.Text12 = word6.NewValue;
							break;
						case "Text13":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Text13) == true) continue;
							WordEditResult word7 = WordEditHelper.WordEditCommon(mItem.Text13, cModel.CommonString);
							if (word7.Result == false) continue;
							boolResult = true;
							mItem.Text13 = word7.NewValue;
							break;
						case "Text14":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Text14) == true) continue;
							WordEditResult word8 = WordEditHelper.WordEditCommon(mItem.Text14, cModel.CommonString);
							if (word8.Result == false) continue;
							boolResult = true;
							mItem.Text14 = word8.NewValue;
							break;
						case "Text21":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Text21) == true) continue;
							WordEditResult word9 = WordEditHelper.WordEditCommon(mItem.Text21, cModel.CommonString);
							if (word9.Result == false) continue;
							boolResult = true;
							mItem.Text21 = word9.NewValue;
							break;
						case "Text22":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Text22) == true) continue;
							WordEditResult word10 = WordEditHelper.WordEditCommon(mItem.Text22, cModel.CommonString);
							if (word10.Result == false) continue;
							boolResult = true;
							mItem.Text22 = word10.NewValue;
							break;
						case "Text23":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Text23) == true) continue;
							WordEditResult word11 = WordEditHelper.WordEditCommon(mItem.Text23, cModel.CommonString);
							if (word11.Result == false) continue;
							boolResult = true;
							mItem.Text23 = word11.NewValue;
							break;
						case "Text24":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Text24) == true) continue;
							WordEditResult word12 = WordEditHelper.WordEditCommon(mItem.Text24, cModel.CommonString);
							if (word12.Result == false) continue;
							boolResult = true;
							mItem.Text24 = word12.NewValue;
							break;
						case "Text31":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Text31) == true) continue;
							WordEditResult word13 = WordEditHelper.WordEditCommon(mItem.Text31, cModel.CommonString);
							if (word13.Result == false) continue;
							boolResult = true;
							mItem.Text31 = word13.NewValue;
							break;
						case "Text32":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Text32) == true) continue;
							WordEditResult word14 = WordEditHelper.WordEditCommon(mItem.Text32, cModel.CommonString);
							if (word14.Result == false) continue;
							boolResult = true;
							mItem.Text32 = word14.NewValue;
							break;
						case "Text33":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Text33) == true) continue;
							WordEditResult word15 = WordEditHelper.WordEditCommon(mItem.Text33, cModel.CommonString);
							if (word15.Result == false) continue;
							boolResult = true;
							mItem.Text33 = word15.NewValue;
							break;
						case "Text34":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Text34) == true) continue;
							WordEditResult word16 = WordEditHelper.WordEditCommon(mItem.Text34, cModel.CommonString);
							if (word16.Result == false) continue;
							boolResult = true;
							mItem.Text34 = word16.NewValue;
							break;
						case "Text41":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Text41) == true) continue;
							WordEditResult word17 = WordEditHelper.WordEditCommon(mItem.Text41, cModel.CommonString);
							if (word17.Result == false) continue;
							boolResult = true;
							mItem.Text41 = word17.NewValue;
							break;
						case "Text42":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Text42) == true) continue;
							WordEditResult word18 = WordEditHelper.WordEditCommon(mItem.Text42, cModel.CommonString);
							if (word18.Result == false) continue;
							boolResult = true;
							mItem.Text42 = word18.NewValue;
							break;
						case "Text43":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Text43) == true) continue;
							WordEditResult word19 = WordEditHelper.WordEditCommon(mItem.Text43, cModel.CommonString);
							if (word19.Result == false) continue;
							boolResult = true;
							mItem.Text43 = word19.NewValue;
							break;
						case "Text44":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Text44) == true) continue;
							WordEditResult word20 = WordEditHelper.WordEditCommon(mItem.Text44, cModel.CommonString);
							if (word20.Result == false) continue;
							boolResult = true;
							mItem.Text44 = word20.NewValue;
							break;
						// From here on, the sixteen Url fields, numbered the same way as the Text
						// fields, go through the Http variant of the helper instead. Traced
						// example: with Coloums ["Title1", "Url11"], IsSkipNull true and an empty
						// Title1, Title1 is skipped and Url11 alone is passed to
						// WordEditCommonHttp.
						case "Url11":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Url11) == true) continue;
							// Url fields are the only ones routed to WordEditCommonHttp. Moving a
							// column between groups changes which helper processes its value.
							WordEditResult word21 = WordEditHelper.WordEditCommonHttp(mItem.Url11, cModel.CommonString);
							if (word21.Result == false) continue;
							boolResult = true;
							mItem.Url11 = word21.NewValue;
							break;
						case "Url12":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Url12) == true) continue;
							WordEditResult word22 = WordEditHelper.WordEditCommonHttp(mItem.Url12, cModel.CommonString);
							if (word22.Result == false) continue;
							boolResult = true;
							mItem.Url12 = word22.NewValue;
							break;
						case "Url13":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Url13) == true) continue;
							WordEditResult word23 = WordEditHelper.WordEditCommonHttp(mItem.Url13, cModel.CommonString);
							if (word23.Result == false) continue;
							boolResult = true;
							mItem.Url13 = word23.NewValue;
							break;
						case "Url14":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Url14) == true) continue;
							WordEditResult word24 = WordEditHelper.WordEditCommonHttp(mItem.Url14, cModel.CommonString);
							if (word24.Result == false) continue;
							boolResult = true;
							mItem.Url14 = word24.NewValue;
							break;
						case "Url21":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Url21) == true) continue;
							WordEditResult word25 = WordEditHelper.WordEditCommonHttp(mItem.Url21, cModel.CommonString);
							if (word25.Result == false) continue;
							boolResult = true;
							mItem.Url21 = word25.NewValue;
							break;
						case "Url22":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Url22) == true) continue;
							WordEditResult word26 = WordEditHelper.WordEditCommonHttp(mItem.Url22, cModel.CommonString);
							if (word26.Result == false) continue;
							boolResult = true;
							mItem.Url22 = word26.NewValue;
							break;
						case "Url23":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Url23) == true) continue;
							WordEditResult word27 = WordEditHelper.WordEditCommonHttp(mItem.Url23, cModel.CommonString);
							if (word27.Result == false) continue;
							boolResult = true;
							mItem.Url23 = word27.NewValue;
							break;
						case "Url24":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Url24) == true) continue;
							WordEditResult word28 = WordEditHelper.WordEditCommonHttp(mItem.Url24, cModel.CommonString);
							if (word28.Result == false) continue;
							boolResult = true;
							mItem.Url24 = word28.NewValue;
							break;
						case "Url31":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Url31) == true) continue;
							WordEditResult word29 = WordEditHelper.WordEditCommonHttp(mItem.Url31, cModel.CommonString);
							if (word29.Result == false) continue;
							boolResult = true;
							mItem.Url31 = word29.NewValue;
							break;
						case "Url32":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Url32) == true) continue;
							WordEditResult word30 = WordEditHelper.WordEditCommonHttp(mItem.Url32, cModel.CommonString);
							if (word30.Result == false) continue;
							boolResult = true;
							mItem.Url32 = word30.NewValue;
							break;
						case "Url33":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Url33) == true) continue;
							WordEditResult word31 = WordEditHelper.WordEditCommonHttp(mItem.Url33, cModel.CommonString);
							if (word31.Result == false) continue;
							boolResult = true;
							mItem.Url33 = word31.NewValue;
							break;
						case "Url34":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Url34) == true) continue;
							WordEditResult word32 = WordEditHelper.WordEditCommonHttp(mItem.Url34, cModel.CommonString);
							if (word32.Result == false) continue;
							boolResult = true;
							mItem.Url34 = word32.NewValue;
							break;
						case "Url41":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Url41) == true) continue;
							WordEditResult word33 = WordEditHelper.WordEditCommonHttp(mItem.Url41, cModel.CommonString);
							if (word33.Result == false) continue;
							boolResult = true;
							mItem.Url41 = word33.NewValue;
							break;
						case "Url42":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Url42) == true) continue;
							WordEditResult word34 = WordEditHelper.WordEditCommonHttp(mItem.Url42, cModel.CommonString);
							if (word34.Result == false) continue;
							boolResult = true;
							mItem.Url42 = word34.NewValue;
							break;
						case "Url43":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Url43) == true) continue;
							WordEditResult word35 = WordEditHelper.WordEditCommonHttp(mItem.Url43, cModel.CommonString);
							if (word35.Result == false) continue;
							boolResult = true;
							mItem.Url43 = word35.NewValue;
							break;
						case "Url44":
							if (cModel.IsSkipNull == true && string.IsNullOrEmpty(mItem.Url44) == true) continue;
							WordEditResult word36 = WordEditHelper.WordEditCommonHttp(mItem.Url44, cModel.CommonString);
							if (word36.Result == false) continue;
							boolResult = true;
							mItem.Url44 = word36.NewValue;
							break;
						// Unrecognised column names are ignored silently. A list made only of such
						// names returns false without logging anything.
						default: break;
					}
				}
			}
			catch (Exception ex)
			{
				// The logger is fetched only on failure, and execution then falls through to
				// return whatever flag value had been reached before the exception.
				LogContext.GetLogger().Print.Error(ex);
			}
			// Callers receive true only when at least one property on mItem now holds a value
			// returned by the helper.
			return boolResult;
		}
	}
}

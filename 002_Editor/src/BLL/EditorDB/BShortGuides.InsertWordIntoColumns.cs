/*
 * Applies one word-insertion request to a chosen set of text columns of a short-guide record,
 * changing the record in place and reporting whether anything changed. The request's column list
 * drives a loop. Each recognised name selects one property, which is read, passed to
 * WordEditHelper with the insert string and position, and overwritten with the helper's new value
 * only when the helper reports success. Title and Text columns go through the plain insert helper,
 * and Url columns go through its Http variant. Any exception is logged rather than rethrown, and
 * the method makes no storage call.
 */
using App.Logging;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using System;

namespace Editor.BLL.EditorDB
{
    public partial class BShortGuides
    {
        /// <summary>
        /// 内部Word编辑方法
        /// </summary>
        private static bool InsertWordIntoColumns(MShortGuides model, WordInsertEditModel model2)
        {
            // Sticky result flag: it starts false and becomes true at the first column whose
            // helper call succeeds. It is never reset, so one successful column among many is
            // enough to return true. It is declared outside the try block so that the value
            // reached before an exception is still returned.
            bool isedit = false;
            try
            {
                // The explicit cast exposes the concrete column properties that the switch reads
                // and writes. If the cast throws, the catch below logs it and the method returns
                // false, because no column has been touched yet.
                var shortGuides = (JW_ShortGuides)model;

                // Columns are processed in the order the request lists them. A null list throws on
                // entry and is handled by the catch, returning false. An empty list runs no
                // iterations and also returns false. A name listed twice is edited twice, and the
                // second insertion runs on the value the first one produced.
                foreach (var name in model2.Coloums)
                {
                    // Matching is an exact, case-sensitive string comparison with no default
                    // branch. A name such as "title1", or any column outside the 36 cases below,
                    // is silently ignored and leaves the flag unchanged.
                    switch (name)
                    {
                        // Each case follows the same three steps: the skip test, the helper call
                        // on the current value, and a conditional write-back. For example, with
                        // IsSkipNull true and Title1 empty, the test is false || false, so the
                        // helper is never called and Title1 stays empty. With IsSkipNull false,
                        // the helper is called even for a null or empty value.
                        case "Title1":
                            // When IsSkipNull is false, the left operand alone admits the call.
                            // When it is true, only a non-null, non-empty value passes.
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Title1) != true)
                            {
                                // The helper receives the current value, the text to insert and
                                // the position setting from the request. Its result carries both a
                                // success flag and the candidate new value.
                                WordEditResult result = WordEditHelper.WordEditInsert(shortGuides.Title1, model2.InsertString, model2.Post);
                                // Only an explicit true from the helper counts; any other result
                                // skips both the write-back and the flag.
                                if (result.Result == true)
                                {
                                    // The new value is written only on success, so a failed insert
                                    // leaves the column exactly as it was.
                                    shortGuides.Title1 = result.NewValue;
                                    // The flag is set only here and in the matching line of each
                                    // other case. A request whose helper calls all fail therefore
                                    // returns false, even though every listed column was examined.
                                    isedit = true;
                                }
                            }
                            // The break ends this case only; the foreach loop continues with the
                            // next listed column.
                            break;
                        // Title2 through Title4 repeat the Title1 pattern exactly, differing only
                        // in the property they read and write.
                        case "Title2":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Title2) != true)
                            {
                                // The value passed in is the property's current content, so it
                                // already includes any change made earlier in this call if Title2
                                // was listed more than once.
                                WordEditResult result = WordEditHelper.WordEditInsert(shortGuides.Title2, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Title2 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        case "Title3":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Title3) != true)
                            {
                                WordEditResult result = WordEditHelper.WordEditInsert(shortGuides.Title3, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Title3 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        case "Title4":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Title4) != true)
                            {
                                WordEditResult result = WordEditHelper.WordEditInsert(shortGuides.Title4, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Title4 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;


                        // The sixteen Text columns are addressed by two digits, from Text11 to
                        // Text44. Each case calls the same plain insert helper as the titles and
                        // applies the same skip rule.
                        case "Text11":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Text11) != true)
                            {
                                // As with the titles, a null Text11 reaches the helper only when
                                // IsSkipNull is false.
                                WordEditResult result = WordEditHelper.WordEditInsert(shortGuides.Text11, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Text11 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        case "Text12":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Text12) != true)
                            {
                                // Each Text case reads and writes only its own property, so an
                                // edit to Text12 never affects Text11 or Text13.
                                WordEditResult result = WordEditHelper.WordEditInsert(shortGuides.Text12, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Text12 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        case "Text13":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Text13) != true)
                            {
                                WordEditResult result = WordEditHelper.WordEditInsert(shortGuides.Text13, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Text13 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        case "Text14":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Text14) != true)
                            {
                                WordEditResult result = WordEditHelper.WordEditInsert(shortGuides.Text14, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Text14 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        // Text21 to Text24 form the second group of four. Each property is checked
                        // and written on its own, so a success in one column does not depend on
                        // its neighbours.
                        case "Text21":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Text21) != true)
                            {
                                // The insert string and position are the same for every column in
                                // the request, so every listed column receives the same insertion.
                                WordEditResult result = WordEditHelper.WordEditInsert(shortGuides.Text21, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Text21 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        case "Text22":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Text22) != true)
                            {
                                WordEditResult result = WordEditHelper.WordEditInsert(shortGuides.Text22, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Text22 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        case "Text23":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Text23) != true)
                            {
                                WordEditResult result = WordEditHelper.WordEditInsert(shortGuides.Text23, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Text23 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        case "Text24":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Text24) != true)
                            {
                                WordEditResult result = WordEditHelper.WordEditInsert(shortGuides.Text24, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Text24 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        // Text31 to Text34 form the third group and follow the identical skip,
                        // insert and write-back steps.
                        case "Text31":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Text31) != true)
                            {
                                // A failed result here leaves Text31 unchanged, and the flag keeps
                                // whatever value earlier columns gave it.
                                WordEditResult result = WordEditHelper.WordEditInsert(shortGuides.Text31, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Text31 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        case "Text32":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Text32) != true)
                            {
                                WordEditResult result = WordEditHelper.WordEditInsert(shortGuides.Text32, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Text32 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        case "Text33":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Text33) != true)
                            {
                                WordEditResult result = WordEditHelper.WordEditInsert(shortGuides.Text33, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Text33 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        case "Text34":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Text34) != true)
                            {
                                WordEditResult result = WordEditHelper.WordEditInsert(shortGuides.Text34, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Text34 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;

                        // Text41 to Text44 form the last Text group and end the columns that use
                        // the plain insert helper.
                        case "Text41":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Text41) != true)
                            {
                                // The behaviour is the same as in every Text case; only the
                                // property differs.
                                WordEditResult result = WordEditHelper.WordEditInsert(shortGuides.Text41, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Text41 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        case "Text42":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Text42) != true)
                            {
                                WordEditResult result = WordEditHelper.WordEditInsert(shortGuides.Text42, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Text42 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        case "Text43":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Text43) != true)
                            {
                                WordEditResult result = WordEditHelper.WordEditInsert(shortGuides.Text43, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Text43 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        case "Text44":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Text44) != true)
                            {
                                WordEditResult result = WordEditHelper.WordEditInsert(shortGuides.Text44, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Text44 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        // Url columns differ from the others only in the helper:
                        // WordEditInsertHttp is called instead of WordEditInsert, with the same
                        // three arguments. The same skip test and success-only write-back apply.
                        case "Url11":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Url11) != true)
                            {
                                // For example, suppose the list holds "Url11" and "Title1",
                                // IsSkipNull is true, Url11 is empty and Title1 is not. This call
                                // is skipped, Title1 goes through WordEditInsert, and the method
                                // returns true only if that one call reports success.
                                WordEditResult result = WordEditHelper.WordEditInsertHttp(shortGuides.Url11, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Url11 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        case "Url12":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Url12) != true)
                            {
                                // As in every other case, the property is replaced only with the
                                // helper's NewValue and only when Result is true.
                                WordEditResult result = WordEditHelper.WordEditInsertHttp(shortGuides.Url12, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Url12 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        case "Url13":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Url13) != true)
                            {
                                WordEditResult result = WordEditHelper.WordEditInsertHttp(shortGuides.Url13, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Url13 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        case "Url14":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Url14) != true)
                            {
                                WordEditResult result = WordEditHelper.WordEditInsertHttp(shortGuides.Url14, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Url14 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        // Url21 to Url24 form the second Url group and follow the same pattern as
                        // Url11 to Url14.
                        case "Url21":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Url21) != true)
                            {
                                // Each Url column is edited independently, so skipping an empty
                                // Url21 does not stop Url22 from being edited later in the same
                                // request.
                                WordEditResult result = WordEditHelper.WordEditInsertHttp(shortGuides.Url21, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Url21 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        case "Url22":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Url22) != true)
                            {
                                WordEditResult result = WordEditHelper.WordEditInsertHttp(shortGuides.Url22, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Url22 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        case "Url23":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Url23) != true)
                            {
                                WordEditResult result = WordEditHelper.WordEditInsertHttp(shortGuides.Url23, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Url23 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        case "Url24":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Url24) != true)
                            {
                                WordEditResult result = WordEditHelper.WordEditInsertHttp(shortGuides.Url24, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Url24 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        // Url31 to Url34 form the third Url group.
                        case "Url31":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Url31) != true)
                            {
                                // A null Url31 reaches the Http helper only when IsSkipNull is
                                // false, as with every other column.
                                WordEditResult result = WordEditHelper.WordEditInsertHttp(shortGuides.Url31, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Url31 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        case "Url32":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Url32) != true)
                            {
                                WordEditResult result = WordEditHelper.WordEditInsertHttp(shortGuides.Url32, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Url32 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        case "Url33":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Url33) != true)
                            {
                                WordEditResult result = WordEditHelper.WordEditInsertHttp(shortGuides.Url33, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Url33 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        case "Url34":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Url34) != true)
                            {
                                WordEditResult result = WordEditHelper.WordEditInsertHttp(shortGuides.Url34, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Url34 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        // Url41 to Url44 form the last group of recognised names.
                        case "Url41":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Url41) != true)
                            {
                                // The same three arguments are passed here as in every other Url
                                // case.
                                WordEditResult result = WordEditHelper.WordEditInsertHttp(shortGuides.Url41, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Url41 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        case "Url42":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Url42) != true)
                            {
                                WordEditResult result = WordEditHelper.WordEditInsertHttp(shortGuides.Url42, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Url42 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        case "Url43":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Url43) != true)
                            {
                                WordEditResult result = WordEditHelper.WordEditInsertHttp(shortGuides.Url43, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Url43 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            break;
                        // This is the last recognised column name. Anything else in the list falls
                        // through the switch without effect.
                        case "Url44":
                            if (model2.IsSkipNull == false || string.IsNullOrEmpty(shortGuides.Url44) != true)
                            {
                                // If this helper call throws, earlier columns keep their new
                                // values and the catch returns the flag as it stood.
                                WordEditResult result = WordEditHelper.WordEditInsertHttp(shortGuides.Url44, model2.InsertString, model2.Post);
                                if (result.Result == true)
                                {
                                    shortGuides.Url44 = result.NewValue;
                                    isedit = true;
                                }
                            }
                            // After this break the loop moves to the next listed name. No storage
                            // call follows the edits in this method.
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                // Exceptions from the cast, the column list or any helper call are logged and
                // swallowed. Columns edited before the failure keep their new values, and the
                // returned flag is whatever it held at that moment. A true result therefore does
                // not mean every listed column was processed.
                LogContext.GetLogger().Print.Error(ex);
            }

            // True means at least one column was changed by a successful helper call. False covers
            // no matching column, every column skipped as empty, every helper call failing, or an
            // exception before the first success.
            return isedit;
        }
    }
}

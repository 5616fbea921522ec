/*
 * Applies one insert-string edit to chosen text columns of a single MGuides record. The columns to
 * touch are named by the caller in paArgs.Coloums. For each recognized name, the current property
 * value goes to a WordEditHelper routine together with paArgs.InsertString and paArgs.Post, and
 * the property is overwritten only when that routine reports success. Title and Text columns use
 * WordEditInsert, while Url columns use WordEditInsertHttp. No database work happens here:
 * properties are set on item, and the returned flag tells the caller whether any column was
 * rewritten.
 */
using System;
using Pro.Common;
using System.Data.SQLite;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.DalInterface.EditorDB;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// BLL:JW_Guides
    /// </summary>
    public partial class BGuides
    {
		/// <summary>
        /// 单行编辑
        /// </summary>
        static bool InsertWordIntoGuides(MGuides item,WordInsertEditModel paArgs)
        {
            // Starts false and becomes true at the first column that is actually overwritten. It
            // is never reset, so a request naming three columns where only one edit succeeds still
            // returns true. With an empty column list the loop body never runs and the method
            // returns false.
            bool isExec = false; 
            // Any exception raised while walking the columns is caught below, whether it comes
            // from enumerating the list or from a helper call. The method then reports through its
            // return value and a log entry instead of throwing to the caller.
            try
            {
                // Columns are handled in the order the caller lists them. A name listed twice is
                // edited twice, and the second pass works on the value the first pass left. For
                // example, listing Title1 twice feeds the already-edited Title1 back into
                // WordEditInsert. A null paArgs or null Coloums makes this foreach throw, which
                // the catch logs before the method returns false.
                foreach (var field in paArgs.Coloums)
                {
                    // Matching is ordinal and case-sensitive string equality, so "title1" or
                    // "Title1 " hits no case. A name that matches no case falls out of the switch
                    // untouched, raises no error and leaves isExec as it was, because there is no
                    // default branch.
                    switch (field)
                    {
                        #region 标题
                        // Every case follows the same four steps: optionally skip an empty value,
                        // call the helper on the current value, move on when the helper reports
                        // failure, otherwise store the new value and set the flag. Adding a column
                        // means repeating all four with the same property in both the read and the
                        // write.
                        case "Title1":
                            {
                                // The continue statements inside these cases belong to the
                                // enclosing foreach, not the switch. They jump straight to the
                                // next column name and skip the isExec assignment. With IsSkipNull
                                // true, a null or empty Title1 never reaches the helper; with it
                                // false, the empty value is passed on and the helper decides the
                                // outcome.
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Title1)) continue;
                                // The helper result carries a success flag (Result) and
                                // replacement text (NewValue). item.Title1 is read here before any
                                // write, so the edit is computed from the value the record holds
                                // at this moment, including any change made by an earlier
                                // duplicate entry in the list.
                                var newText = WordEditHelper.WordEditInsert(item.Title1, paArgs.InsertString, paArgs.Post);
                                // When Result is false, NewValue is never read and the property
                                // keeps its previous value, whatever text NewValue might hold.
                                if (!newText.Result) continue;
                                // The property is written only after Result has been checked as
                                // true, so a rejected edit leaves Title1 exactly as it was.
                                item.Title1 = newText.NewValue;
                                // The flag is set after the assignment, so it counts only columns
                                // whose property was really overwritten, never columns that were
                                // skipped or rejected.
                                isExec = true;
                            }
                            // Ends this case and hands control back to the foreach, which reads
                            // the next column name. The same break closes every case below.
                            break;
                        // Title2 mirrors Title1 step for step. The property read and the property
                        // written must be the same one, or one column's edit would be stored into
                        // another column.
                        case "Title2":
                            {
                                // Because of short-circuit &&, string.IsNullOrEmpty runs only when
                                // IsSkipNull is true. With IsSkipNull false, the emptiness of
                                // Title2 is never examined in this method.
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Title2)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Title2, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Title2 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        // Title3 is the last title column. Like Title1 and Title2 it goes through
                        // WordEditInsert, not the Http variant used for the Url columns further
                        // down.
                        case "Title3":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Title3)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Title3, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                // Each assignment touches only its own property, so editing Title3
                                // never changes Title1 or Title2, even when all three are named in
                                // the same request.
                                item.Title3 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        #endregion
                        #region 1区文本
                        // The first text block runs from Text11 to Text110. Each case label is
                        // compared as a whole string, so "Text110" has its own case and never
                        // matches "Text11", even though it begins with it.
                        case "Text11":
                            {
                                // Example: with IsSkipNull true and Text11 equal to "", the
                                // condition is true and the column is passed over. With Text11
                                // equal to "abc", the condition is false and the helper runs.
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text11)) continue;
                                // InsertString and Post are passed unchanged for every column, so
                                // one request applies the same insertion to each column it names.
                                var newText = WordEditHelper.WordEditInsert(item.Text11, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text11 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Text12":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text12)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Text12, paArgs.InsertString, paArgs.Post);
                                // A failed Text12 edit only skips Text12; later names in the list
                                // are still processed, because continue moves on without leaving
                                // the loop.
                                if (!newText.Result) continue;
                                item.Text12 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Text13":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text13)) continue;
                                // The value read here is the current Text13 on item. Nothing in
                                // this method caches values from before the loop, so earlier edits
                                // in the same call are visible.
                                var newText = WordEditHelper.WordEditInsert(item.Text13, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text13 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Text14":
                            {
                                // A null Text14 with IsSkipNull false is still passed to the
                                // helper. Whatever the helper returns decides whether the column
                                // changes, because this method adds no null handling of its own on
                                // that path.
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text14)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Text14, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text14 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Text15":
                            {
                                // The skip rule looks only at the field's own value. Whether other
                                // columns are empty has no effect on whether Text15 is edited.
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text15)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Text15, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text15 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Text16":
                            {
                                // Case order inside the switch does not affect matching. Each name
                                // can select at most one case, so the order only groups related
                                // columns.
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text16)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Text16, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text16 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        // Text17 follows the same rule as its neighbours: it is counted in isExec
                        // only when both the optional empty check and the helper's Result allow
                        // the write.
                        case "Text17":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text17)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Text17, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text17 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        // Like every case here, Text18 runs only when its exact name appears in
                        // Coloums. Columns that are not listed are never read or written, even if
                        // they hold text.
                        case "Text18":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text18)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Text18, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text18 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        // Text19 is the ninth column of this block. The tenth column comes next
                        // under the name "Text110".
                        case "Text19":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text19)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Text19, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text19 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        // Text110 closes the first text block. A caller wanting this column must
                        // send exactly "Text110", since no other spelling reaches this case.
                        case "Text110":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text110)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Text110, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text110 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        #endregion
                        #region 2区文本
                        // The second text block, Text21 to Text210, uses the same pattern and the
                        // same helper as the first block.
                        case "Text21":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text21)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Text21, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text21 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Text22":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text22)) continue;
                                // Exceptions are not caught per column. A throwing helper call
                                // here abandons every column after it in the list, while columns
                                // already rewritten keep their new values on item.
                                var newText = WordEditHelper.WordEditInsert(item.Text22, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text22 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Text23":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text23)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Text23, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text23 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Text24":
                            {
                                // The result object is scoped to this case's braces, which lets
                                // every case reuse the name newText without clashing.
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text24)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Text24, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text24 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Text25":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text25)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Text25, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text25 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Text26":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text26)) continue;
                                // The skip and Result checks are the only reasons a named text
                                // column stays unchanged. The method applies no length or content
                                // rules of its own.
                                var newText = WordEditHelper.WordEditInsert(item.Text26, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text26 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Text27":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text27)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Text27, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text27 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Text28":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text28)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Text28, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text28 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Text29":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text29)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Text29, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text29 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        // Text210 ends the second text block. Its name is distinct from "Text21"
                        // under whole-string matching, just as Text110 is from Text11.
                        case "Text210":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text210)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Text210, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text210 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        #endregion
                        #region 3区文本
                        // The third text block, Text31 to Text310, completes the three groups of
                        // ten text columns, each edited through WordEditInsert.
                        case "Text31":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text31)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Text31, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text31 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Text32":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text32)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Text32, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text32 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Text33":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text33)) continue;
                                // When Result is true, the stored value is exactly NewValue. This
                                // method does no trimming or other post-processing of the helper's
                                // text.
                                var newText = WordEditHelper.WordEditInsert(item.Text33, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text33 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Text34":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text34)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Text34, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text34 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Text35":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text35)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Text35, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text35 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Text36":
                            {
                                // When a case finishes without continue, the flag stays true for
                                // the rest of the call, no matter how later columns fare.
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text36)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Text36, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text36 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Text37":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text37)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Text37, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text37 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Text38":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text38)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Text38, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text38 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Text39":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text39)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Text39, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text39 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        // Text310 is the last text column. Every name after this point is routed
                        // to the Http helper instead.
                        case "Text310":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Text310)) continue;
                                var newText = WordEditHelper.WordEditInsert(item.Text310, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Text310 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        #endregion
                        #region URL
                        // Url columns use WordEditInsertHttp in place of WordEditInsert. The
                        // IsSkipNull check and the Result gate are the same as for the text
                        // columns, so which helper runs depends only on the column name the caller
                        // sends.
                        case "Url11":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url11)) continue;
                                // Only the helper differs from the text cases. Its result exposes
                                // the same Result and NewValue members that are read below.
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url11, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url11 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Url12":
                            {
                                // IsSkipNull applies to Url columns exactly as to text columns, so
                                // an empty Url12 is left alone when skipping is requested.
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url12)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url12, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url12 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Url13":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url13)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url13, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url13 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Url14":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url14)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url14, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url14 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Url15":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url15)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url15, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url15 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Url16":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url16)) continue;
                                // As with the text columns, a Url value the helper rejects stays
                                // unchanged and does not set isExec.
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url16, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url16 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Url17":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url17)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url17, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url17 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Url18":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url18)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url18, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url18 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Url19":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url19)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url19, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url19 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        // Url110 is the tenth Url column of the first group and, like Text110, has
                        // to be sent under that exact name.
                        case "Url110":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url110)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url110, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url110 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        // The second Url group follows Url110 directly, with no region marker
                        // between them, and is handled identically.
                        case "Url21":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url21)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url21, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url21 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Url22":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url22)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url22, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url22 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Url23":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url23)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url23, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url23 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Url24":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url24)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url24, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url24 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Url25":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url25)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url25, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url25 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Url26":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url26)) continue;
                                // Each Url case reads and writes the same numbered property.
                                // Copying a case without renaming both references would send one
                                // column's edit to another.
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url26, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url26 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Url27":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url27)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url27, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url27 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Url28":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url28)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url28, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url28 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Url29":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url29)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url29, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url29 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        // Url210 ends the second Url group. The third group, Url31 to Url310,
                        // follows in the same form.
                        case "Url210":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url210)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url210, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url210 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        // Within one request, text and Url columns can be mixed freely. Each name
                        // picks its helper independently as the loop reaches it.
                        case "Url31":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url31)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url31, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url31 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Url32":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url32)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url32, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url32 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Url33":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url33)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url33, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url33 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Url34":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url34)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url34, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url34 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Url35":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url35)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url35, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url35 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Url36":
                            {
                                // A duplicate Url36 in the list would run WordEditInsertHttp
                                // twice, and the second call would work on the value the first
                                // call stored.
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url36)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url36, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url36 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Url37":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url37)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url37, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url37 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Url38":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url38)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url38, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url38 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        case "Url39":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url39)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url39, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url39 = newText.NewValue;
                                isExec = true;
                            }
                            break;
                        // Url310 is the last case the switch knows. Any column not listed among
                        // the cases cannot be edited through this method.
                        case "Url310":
                            {
                                if (paArgs.IsSkipNull && string.IsNullOrEmpty(item.Url310)) continue;
                                var newText = WordEditHelper.WordEditInsertHttp(item.Url310, paArgs.InsertString, paArgs.Post);
                                if (!newText.Result) continue;
                                item.Url310 = newText.NewValue;
                                isExec = true;
                            }
                            // This break ends the final case. With no default branch, unmatched
                            // names reach the next iteration without any action.
                            break;
                            #endregion
                    }
                }


            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown. isExec keeps its value, so if Title1
                // was rewritten before a later column threw, the method still returns true and
                // item still holds the new Title1.
                LogContext.GetLogger().Print.Error(ex);
            }
            // True means at least one named column was overwritten with a helper result. False
            // means none was: no name matched, every value was skipped or rejected, or an
            // exception occurred before the first write.
            return isExec;
        }
    }
}

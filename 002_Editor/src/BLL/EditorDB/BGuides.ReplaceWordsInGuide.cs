/*
 * Runs a regex find-and-replace over selected text fields of one guide record held in memory. The
 * caller passes the record, a compiled pattern, and an edit model whose column-name list picks the
 * fields and whose replacement string is substituted. Each listed name is matched against a fixed
 * switch. Title and text fields go through the general word-replace helper, URL fields go through
 * its HTTP variant, and each field the helper reports as replaced is written back onto the same
 * record object. The method returns whether any field was rewritten, and it logs and swallows
 * exceptions raised while walking the column list.
 */
using System.Text.RegularExpressions;
using Editor.DalSQLite;
using Editor.Domain.EditorDB;
using System;
using NLogPro = App.Logging.LogContext;

namespace Editor.BLL.EditorDB
{
    public partial class BGuides
    {
        /// <summary>
        /// Static and private, so only members of the partial BGuides class can call it, and it
        /// reads no instance state. The record passed as model is changed in place, and nothing
        /// here writes it to storage, so persisting it is left to whoever calls this. Both regex
        /// and replaceModel are dereferenced before the try block. A null in either of them
        /// therefore surfaces to the caller as a NullReferenceException instead of being logged and
        /// turned into a false return.
        /// </summary>
        static private bool ReplaceWordsInGuide(MGuides model, Regex regex,
            Domain.Common.WordReplaceEditModel replaceModel)
        {
            // Starts false and is only ever set to true, never back to false. One successful field
            // anywhere in the list makes the whole call return true, even if other listed fields
            // report no replacement. For example, with columns Title1, Text12 and Unknown, suppose
            // Title1 reports no replacement and Text12 reports one. Then Title1 keeps its value,
            // Text12 takes the new text, Unknown matches no case, and the method returns true.
            bool result = false;

            // Regex.ToString returns the pattern text the regex was constructed with. This line
            // sits before the try block, so a null regex fails here and the exception reaches the
            // caller unlogged.
            var replaceStr = regex.ToString(); 

            // The replacement string is read once and the same value is handed to every helper
            // call below, so every selected field receives an identical substitution. Reading it
            // outside the try block means a null replaceModel throws straight to the caller. A
            // null ReplaceString itself is simply passed on, and its handling is up to the
            // helpers.
            var replacestr = replaceModel.ReplaceString;
            // The try block guards only the loop. If a helper throws part-way through, fields
            // handled before that point keep their new values on the model, fields after it are
            // left untouched, and the method still returns normally.
            try
            {


                // Columns are processed in list order, one switch dispatch per entry. An empty
                // list returns false without touching the model. A null list throws inside the try
                // block, so it is logged and yields false. A duplicated name runs its case again,
                // this time on the value the first pass produced: with Title1 listed twice, the
                // second helper call sees the already-replaced title and may match again.
                foreach (var item in replaceModel.Coloums)
                {
                    // A switch on a string in C# compares ordinally, so matching is exact and
                    // case-sensitive: title1 or Title1 with a trailing space selects nothing.
                    // Names outside the sixty-three cases below (three Title, thirty Text and
                    // thirty Url names) fall out of the switch with no effect, no log entry and no
                    // change to result.
                    switch (item)
                    {
                        // Each case body is wrapped in its own braces so that every case can
                        // declare a local named result2. Without these blocks, all sections of the
                        // switch would share one scope and the repeated declarations would not
                        // compile.
                        case "Title1":
                            {  
                                // The helper receives the field's current value, the shared
                                // replacement string and the shared regex, and returns an object
                                // carrying a Result flag and a NewValue. What the helper does with
                                // a null or empty field is decided inside it, not here.
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Title1, replacestr, regex);
                                // The field is overwritten only when the helper reports Result as
                                // true. If Result is false, the original value stays on the model
                                // even if NewValue holds some other text.
                                if (result2.Result)
                                {
                                    // Assignment goes through the model's Title1 property, so any
                                    // logic in its setter runs once per successful replacement.
                                    model.Title1 = result2.NewValue;
                                    // Setting the flag inside the same branch ties the return
                                    // value to real writes: true means at least one property
                                    // assignment has happened on the model.
                                    result = true;
                                }
                            }
                            // The break is required because C# does not allow control to fall from
                            // one non-empty case section into the next. Every case below ends the
                            // same way, so each column name triggers exactly one helper call.
                            break;
                        // Title2 and Title3 repeat the Title1 logic, each reading and writing only
                        // its own property, so a replacement in one title never touches another.
                        case "Title2":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Title2, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Title2 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Title3":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Title3, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Title3 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        // The Text cases come in three runs of ten names: Text11 to Text110,
                        // Text21 to Text210, and Text31 to Text310. All of them use the same
                        // general helper and result handling as the titles.
                        case "Text11":
                            {  
                                // Only the property named by the matched case is read and possibly
                                // written. Listing Text11 therefore leaves Text12 through Text110
                                // unchanged no matter what they contain.
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text11, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text11 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Text12":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text12, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text12 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Text13":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text13, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text13 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Text14":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text14, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text14 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        // Cases follow one fixed order, but that order has no effect on
                        // processing. The order of names in the incoming list alone decides which
                        // field is handled first.
                        case "Text15":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text15, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text15 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Text16":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text16, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text16 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Text17":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text17, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text17 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Text18":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text18, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text18 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Text19":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text19, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text19 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        // Text110 is matched as a whole string, separate from Text11. Ordinal
                        // switch matching is not a prefix test, so a list entry of Text110 never
                        // runs the Text11 case, and the reverse holds too.
                        case "Text110":
                            {  
                                // Because the ordinal switch matched Text110 exactly, this call
                                // reads and writes only that one property and leaves Text11 alone.
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text110, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text110 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        // The second run of ten Text names starts here and ends with Text210. Each
                        // one reads and writes only the property of the same name.
                        case "Text21":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text21, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text21 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Text22":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text22, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text22 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Text23":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text23, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text23 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Text24":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text24, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text24 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Text25":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text25, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text25 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        // As in every case, a Result of false from the helper leaves both this
                        // field and the running result untouched, so a miss here cannot undo an
                        // earlier success.
                        case "Text26":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text26, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text26 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Text27":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text27, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text27 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Text28":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text28, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text28 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Text29":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text29, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text29 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Text210":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text210, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text210 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        // The third run of ten Text names starts here and ends with Text310, still
                        // using the general word-replace helper.
                        case "Text31":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text31, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text31 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Text32":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text32, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text32 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Text33":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text33, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text33 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Text34":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text34, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text34 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Text35":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text35, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text35 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Text36":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text36, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text36 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Text37":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text37, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text37 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Text38":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text38, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text38 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Text39":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text39, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text39 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        // Text310 is the last case that uses the general helper. Every case after
                        // it switches to the HTTP variant.
                        case "Text310":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplace(model.Text310, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Text310 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        // The Url cases call WordEditReplaceHttp instead of WordEditReplace,
                        // passing the same three kinds of argument: the field value, the shared
                        // replacement string and the shared regex. The Result and NewValue
                        // handling is identical, so the only difference between a Url case and a
                        // Text case is which helper produces the new value.
                        case "Url11":
                            {  
                                // The HTTP helper is given the same regex instance as every other
                                // field. A pattern chosen for titles and text is therefore applied
                                // to URL fields as well whenever the caller lists them.
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url11, replacestr, regex);
                                // As with the text fields, the URL property is replaced only on a
                                // true Result. A URL the helper declines to change keeps its
                                // original value.
                                if (result2.Result)
                                {
                                    model.Url11 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Url12":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url12, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url12 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Url13":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url13, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url13 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Url14":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url14, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url14 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        // As with the Text names, the Url names come in three runs of ten, from
                        // Url11 to Url110, Url21 to Url210, and Url31 to Url310.
                        case "Url15":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url15, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url15 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Url16":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url16, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url16 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Url17":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url17, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url17 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Url18":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url18, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url18 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Url19":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url19, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url19 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        // Url110 is distinct from Url11 under exact ordinal matching. Listing one
                        // of these names never updates the other.
                        case "Url110":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url110, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url110 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        // The second run of ten Url names starts here and ends with Url210.
                        case "Url21":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url21, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url21 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Url22":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url22, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url22 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Url23":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url23, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url23 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Url24":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url24, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url24 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Url25":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url25, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url25 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        // The helper is called with the current property value at the moment this
                        // entry is reached. An earlier duplicate entry for the same name will
                        // already have rewritten it.
                        case "Url26":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url26, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url26 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Url27":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url27, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url27 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Url28":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url28, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url28 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Url29":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url29, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url29 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Url210":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url210, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url210 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        // The third run of ten Url names starts here and ends with Url310.
                        case "Url31":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url31, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url31 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Url32":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url32, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url32 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Url33":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url33, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url33 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Url34":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url34, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url34 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Url35":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url35, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url35 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Url36":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url36, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url36 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Url37":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url37, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url37 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Url38":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url38, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url38 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        case "Url39":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url39, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url39 = result2.NewValue;
                                    result = true;
                                }
                            }
                            break;
                        // Url310 is the last recognised column name. A list entry beyond the
                        // sixty-three names handled above reaches the end of the switch without
                        // any effect.
                        case "Url310":
                            {  
                                var result2 = Domain.Common.WordEditHelper.WordEditReplaceHttp(model.Url310, replacestr, regex);
                                if (result2.Result)
                                {
                                    model.Url310 = result2.NewValue;
                                    result = true;
                                }
                            }
                            // There is no default section, so unrecognised names are skipped
                            // silently. A caller that misspells a column gets a false return if
                            // nothing else matched, with no log entry to show why.
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // NLogPro is the alias, declared at the top of the file, for
                // App.Logging.LogContext, and the caught exception object is passed to its
                // logger's Error call. After logging, control continues to the return below. The
                // caller therefore cannot tell a failure from a run with no replacements, apart
                // from the log. For example, with columns Url11 then Text11, if Url11 succeeds and
                // the Text11 helper throws, the method returns true and Url11 has already been
                // changed.
                NLogPro.GetLogger().Print.Error(ex);
            }
            // Returns true only if some helper call reported Result true and its value was
            // assigned to the model. It returns false for an empty list, for unknown names only,
            // for no matches, or for an exception raised before any success.
            return result;
        }
    }
}
